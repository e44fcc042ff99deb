/*
 * Available and used terminals, held as two plain strings.
 */
namespace Model.TestType.Interface;

public interface ITerminalAvailableAndUsed : ILabelNote
{
  string Available { get; set; }
  string Used { get; set; }
}
