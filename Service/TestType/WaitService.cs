using System.Windows.Forms;
using Model;
using Service.Helper;
using Model.TestType.Interface;
using Model.Enums;


namespace Service.TestType
{
	/// <summary>
	/// A constructor for WaitObject
	/// </summary>
	public class WaitService
	{
		/// <summary>
		/// Creates a new default WaitObject.
		/// </summary>
		/// <param name="label">the label/name of the instrument </param>
		/// <returns>A new default Wait objects with the label set as the identifier</returns>
		public static WaitObject WaitSetting(string label)
		{
			
			// The default unit is milliseconds, and the option choices are a semicolon-separated
			// list of the two units a user can pick from.
			return new WaitObject
			{
				Label = label,
				Option = new Option
				{
					OptionChoices = "mSec" + ";" + "Sec",
					OptionValue = "mSec",
				}
			};
		}
	}
}
