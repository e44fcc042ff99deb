/*
 * Has the same values as EnumPassFail but is a separate type, so converting between them needs an
 * explicit cast.
 */
namespace Model.Tester;

public enum EnumPolPassFail
{
  PASS = 0,
  FAIL = 1
}
