/*
 * Public fields for a run's outcome: counts, success and failure flags, message, stack trace.
 */
namespace TestDriven.TestRunner.Framework
{
	public class TestRunResult
	{
		public string Name;
		public string TestRunner;
		public int TotalTests;
		public bool IsExecuted;
		public bool IsSuccess;
		public bool IsFailure;
		public string Message;
		public string StackTrace;
	}
}
