/*
 * Gets each line of trace output that a run writes.
 */
namespace TestDriven.TestRunner.Framework
{
	public interface ITraceListener
	{
		void WriteLine(string text);
	}
}
