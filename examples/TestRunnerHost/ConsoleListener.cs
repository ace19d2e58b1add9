/*
 * Prints each finished test to the console, with the failure message and stack trace for any test
 * that did not pass, and writes each trace line unchanged.
 */
using System;

using TestDriven.TestRunner.Framework;

namespace TestRunnerHost
{
	public class ConsoleListener : TestDriven.Framework.ITestListener, ITestListener, ITraceListener
	{
		public void TestFinished(TestResultSummary summary)
		{
			if (summary.IsSuccess)
			{
				Console.WriteLine(summary.Name + ": passed");
				return;
			}
			Console.WriteLine(summary.Name + ": failed: " + summary.Message);
			Console.WriteLine(summary.StackTrace);
		}

		public void WriteLine(string text)
		{
			Console.WriteLine(text);
		}
	}
}
