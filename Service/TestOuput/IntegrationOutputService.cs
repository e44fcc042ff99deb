/*
 * Writes a test's integration setting: the file form keeps only the first character of its string
 * value, and the UI form shows the full value on a labelled line.
 */
using System;
using Model;
using Model.Enums;
using Model.TestType;
using Model.TestType.Interface;
using Service.TestType;

namespace Service.TestOuput
{
	public static class IntegrationOutputService
	{
		//Function for Fileoutput
		public static string IntegrationFileOutput(IIntegration integration)
		{
			return ", " + integration.IntegrationValue.ToString().Substring(0, 1);
		}

		//Function for UIMessageUpdate
		public static string IntegrationUIOutput(IIntegration integration)
		{
			return $"{Environment.NewLine}\tIntegration: " + integration.IntegrationValue;
		}
	}
}
