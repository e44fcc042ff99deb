/*
 * PASS is 0, so an unset value reads as PASS; FAIL is 1.
 */
namespace Model.Tester;

public enum EnumPassFail
{
  PASS = 0,
  FAIL = 1
}
