using System.Reflection;

using TestDriven.AdHoc.TestRunner;
using TestDriven.Framework;
using Xunit;

namespace TestDriven.Tests
{
	public class CustomTestRunnerTests
	{
		private RecordingListener _listener = new RecordingListener();
		private CustomTestRunner _runner = new CustomTestRunner();

		[Fact]
		public void HandsEachRunToTheRunnerTheAssemblyNames()
		{
			Assembly assembly = typeof(RecordingRunner).Assembly;
			MethodInfo member = typeof(Samples).GetMethod("Fail");

			Assert.Equal(TestRunState.Failure, _runner.RunAssembly(_listener, assembly));
			Assert.Equal(new object[] { _listener, assembly }, RecordingRunner.LastCall);
			Assert.Equal(TestRunState.Failure, _runner.RunNamespace(_listener, assembly, "TestDriven.Tests"));
			Assert.Equal(new object[] { _listener, assembly, "TestDriven.Tests" }, RecordingRunner.LastCall);
			Assert.Equal(TestRunState.Failure, _runner.RunMember(_listener, assembly, member));
			Assert.Equal(new object[] { _listener, assembly, member }, RecordingRunner.LastCall);
		}

		[Fact]
		public void AssemblyWithoutTheAttributeHasNoTests()
		{
			Assembly assembly = typeof(CustomTestRunner).Assembly;

			Assert.Equal(TestRunState.NoTests, _runner.RunAssembly(_listener, assembly));
			Assert.Equal(TestRunState.NoTests, _runner.RunNamespace(_listener, assembly, "TestDriven"));
			Assert.Equal(TestRunState.NoTests, _runner.RunMember(_listener, assembly, typeof(CustomTestRunner)));
		}
	}
}
