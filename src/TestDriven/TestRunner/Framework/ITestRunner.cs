/*
 * Runs the test a path names in an assembly file; Abort stops it.
 */
namespace TestDriven.TestRunner.Framework
{
	public interface ITestRunner
	{
		TestRunResult Run(
			ITestListener testListener,
			ITraceListener traceListener,
			string assemblyPath,
			string testPath);

		void Abort();
	}
}
