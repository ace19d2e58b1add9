/*
 * An empty interface; each ITestRunner method takes one as its listener.
 */
namespace TestDriven.Framework
{
	public interface ITestListener
	{
	}
}
