/*
 * Turns a test's compensation objects into text, either as comma-led numbers for the test file or
 * as labelled, unit-suffixed lines for the UI window. Both public methods take each object's
 * Option.OptionValue, get its prefix from Output.GetUnitPrefix and pass value and prefix to
 * RealValue, which scales the number to the base unit. The file form then formats with
 * ToBetween1And999 and the UI form with ToBetween1And999UI.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using Model.TestType;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestType;
using System.Xml.Serialization;
using Service.Helper;

namespace Service.TestOuput
{
	public static class CompensationOutputService
	{
		// This function is for output to File
		public static string CompensationAnyFileOutput(ICompensationAny parameter)
		{
			StringBuilder outputInstructions = new StringBuilder();	
			// Each object adds one ", value" field, so the result starts with a comma, and an
			// empty list gives an empty string.
			foreach (ICompensationObject _compensationObject in parameter.CompensationObjects)
			{
				string _prefix = Output.GetUnitPrefix(_compensationObject.Option.OptionValue);
				double resultValue = RealValue(_compensationObject.Value.ToString(), _prefix);

				// remove all the zeros before output
				var outputValue = resultValue.ToString().ToBetween1And999();
				outputInstructions.Append($", {outputValue}");
			}
			
			return outputInstructions.ToString();
		}

		// This function is for output to UI window.
		public static string CompensationAnyUIOutput(ICompensationAny compensationAny)
		{
			string result = "";
			
			foreach (ICompensationObject co in compensationAny.CompensationObjects)
			{
				string _prefix = Output.GetUnitPrefix(co.Option.OptionValue);
				string outputUnit = "";
				double resultValue = RealValue(co.Value.ToString(), _prefix);

				if (string.IsNullOrWhiteSpace(_prefix))
				{
					outputUnit = co.Option.OptionValue;
				}
				else
				{
					// Replace removes every occurrence of the prefix letter, so "mOhm" with prefix
					// "m" becomes "Oh"; the next check turns that back into "Ohm".
					outputUnit = co.Option.OptionValue.Replace(_prefix, "");
					if (outputUnit == "Oh")
						outputUnit = "Ohm";
				}

				var outputValue = resultValue.ToString().ToBetween1And999UI();

				if (co.Label != null && co.Label != "")
				{
					result += $"{Environment.NewLine}\t{co.Label}: {outputValue}{outputUnit}";
				}
				else
				{
					// Objects without a label fall back to the fixed "Load Compensation" caption.
					result += $"{Environment.NewLine}\t{"Load Compensation"}: {outputValue}{outputUnit}";
				}
			}
			
			return result;
		}
		/// <summary>
		/// Multiplies Value by the SI factor for Unit: "2.2" with "k" gives 2200 and with "m" gives
		/// 0.0022. Matching is case-sensitive, so "M" and "m" differ. "H" and "" leave the value
		/// unchanged, and an empty Value or any other unit returns 0.
		/// </summary>
		private static double RealValue(string Value, string Unit)
		{
			if (Value != "")
			{
				double dV = Convert.ToDouble(Value);
				if (Unit is "E") { return dV * 1000000000000000000; }
				if (Unit is "P") { return dV * 1000000000000000; }
				if (Unit is "T") { return dV * 1000000000000; }
				if (Unit is "G") { return dV * 1000000000; }
				if (Unit is "M") { return dV * 1000000; }
				if (Unit is "K" or "k") { return dV * 1000; }
				if (Unit is "H" or "") { return dV; }
				if (Unit is "m") { return dV * 0.001; }
				if (Unit is "u") { return dV * 0.000001; }
				if (Unit is "n") { return dV * 0.000000001; }
				if (Unit is "p") { return dV * 0.000000000001; }
				if (Unit is "f") { return dV * 0.000000000000001; }
				if (Unit is "a") { return dV * 0.000000000000000001; }
			}
			return 0;
		}
	}
}
