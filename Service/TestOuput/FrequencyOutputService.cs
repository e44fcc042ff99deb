/*
 * Formats a test's ';'-separated frequency list, either as scaled numbers for the file or as the
 * raw entries for the UI.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Model;
using Model.Enums;
using Service.Helper;
using Model.TestType;
using Model.TestType.Interface;


namespace Service.TestOuput
{
	public static class FrequencyOutputService
	{
		// Function for FileOutput
		public static string FrequencyFileOutput(IFrequency frequency)
		{
			string output = "";			
			string[] fList = frequency.FrequencyList.Split(';');
			int listIndex = 0;
			foreach (string item in fList)
			{

				// Commas are stripped and the first number is taken, so "1,000kHz" gives value
				// "1000" and leftover unit "kHz". An entry without digits makes double.Parse
				// throw.
				string value = Regex.Match(item.Replace(",", ""), @"\d+\.?\d*").Value;
				string outputUnit = item.Replace(",", "").Replace(value, "");
				string _prefix = Output.GetUnitPrefix(outputUnit);
				// The first value opens with ", " and later ones follow a space, so "1kHz;2kHz"
				// writes both values into one field.
				if (listIndex == 0)
				{
					output += ", " + Conversion.ToBase((float)double.Parse(value), _prefix).ToString().ToBetween1And999();
				}
				else
				{
					output += " " + Conversion.ToBase((float)double.Parse(value), _prefix).ToString().ToBetween1And999();
				}
				listIndex++;
			}
			return output + " "; 
		}
		
		// Function for UIOutPut
		public static string FrequencyUIOutput(IFrequency frequency)
		{
			string[] fList = frequency.FrequencyList.Split(';');
			StringBuilder freqSB = new StringBuilder();
			freqSB.Append($"{Environment.NewLine}\t{frequency.Label}: ");
			int end = fList.Length;
			int counter = 1;
			foreach (var item in fList)
			{
				// Every entry except the last is followed by a comma and three spaces; the last
				// gets only the spaces.
				if (counter == end)
				{
					freqSB.Append($"{item}   ");
				}
				else
				{
					freqSB.Append($"{item},   ");
				}
				counter++;
			}

			return freqSB.ToString();
		}
	}
}
