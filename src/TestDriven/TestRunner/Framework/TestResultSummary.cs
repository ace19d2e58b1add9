/*
 * One finished test's result: the run result fields plus a TimeSpan.
 */
using System;

namespace TestDriven.TestRunner.Framework
{
	public class TestResultSummary : TestRunResult
	{
		public TimeSpan TimeSpan;
	}
}
