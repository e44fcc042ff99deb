namespace Model.TestType.Interface;

/// <summary>
/// Every terminal shape in one, as the Terminal class carries them.
/// </summary>
public interface ITerminal : ITerminalHighAndLow, ITerminalAvailableAndUsed, ITerminalInputAndOutput, ITerminalHighAndLowWithCommon, ITerminal2HighAndLowWithOptional
{
}
