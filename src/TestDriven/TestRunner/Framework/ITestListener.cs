/*
 * Gets a TestResultSummary from the runner as each test finishes.
 */
namespace TestDriven.TestRunner.Framework
{
	public interface ITestListener
	{
		void TestFinished(TestResultSummary summary);
	}
}
