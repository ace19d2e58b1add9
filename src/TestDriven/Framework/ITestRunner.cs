/*
 * Contract for a runner that runs a whole assembly, one namespace in it, or one member, and
 * returns a TestRunState.
 */
using System.Reflection;

namespace TestDriven.Framework
{
	public interface ITestRunner
	{
		TestRunState RunAssembly(ITestListener testListener, Assembly assembly);

		TestRunState RunNamespace(ITestListener testListener, Assembly assembly, string ns);

		TestRunState RunMember(ITestListener testListener, Assembly assembly, MemberInfo member);
	}
}
