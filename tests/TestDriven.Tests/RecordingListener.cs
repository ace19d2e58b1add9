using System.Collections.Generic;

using TestDriven.TestRunner.Framework;

namespace TestDriven.Tests
{
	public class RecordingListener : TestDriven.Framework.ITestListener, ITestListener, ITraceListener
	{
		public List<TestResultSummary> Finished = new List<TestResultSummary>();
		public List<string> Lines = new List<string>();

		public void TestFinished(TestResultSummary summary)
		{
			Finished.Add(summary);
		}

		public void WriteLine(string text)
		{
			Lines.Add(text);
		}
	}
}
