/*
 * The outcomes a runner returns: nothing to run, success, or failure.
 */
namespace TestDriven.Framework
{
	public enum TestRunState
	{
		NoTests,
		Success,
		Failure
	}
}
