using System.Reflection;

using TestDriven.Framework;
using TestDriven.Tests;

[assembly: CustomTestRunner(typeof(RecordingRunner))]

namespace TestDriven.Tests
{
	/// <summary>
	/// The runner this assembly names; it keeps the last call it was handed.
	/// </summary>
	public class RecordingRunner : ITestRunner
	{
		public static object[] LastCall;

		public TestRunState RunAssembly(ITestListener testListener, Assembly assembly)
		{
			LastCall = new object[] { testListener, assembly };
			return TestRunState.Failure;
		}

		public TestRunState RunNamespace(ITestListener testListener, Assembly assembly, string ns)
		{
			LastCall = new object[] { testListener, assembly, ns };
			return TestRunState.Failure;
		}

		public TestRunState RunMember(ITestListener testListener, Assembly assembly, MemberInfo member)
		{
			LastCall = new object[] { testListener, assembly, member };
			return TestRunState.Failure;
		}
	}
}
