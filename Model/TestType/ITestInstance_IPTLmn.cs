/*
 * One settable Instance, a six-argument Test using high/low terminals and min/max limits.
 */
using Model.TestType.Implementation;
using Model.TestType.Interface;

namespace Model.TestType;
public interface ITestInstance_IPTLmn
{
  Test<IIntegration, IParameterObject, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> Instance { get; set; }
}
