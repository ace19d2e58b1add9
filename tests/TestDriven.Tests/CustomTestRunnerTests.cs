/*
 * Checks that CustomTestRunner forwards each kind of run, with its arguments unchanged, to the
 * runner type an assembly names in its CustomTestRunner attribute, and returns the runner's state.
 * For an assembly without that attribute, each kind of run returns NoTests.
 */
using System.Reflection;

using TestDriven.AdHoc.TestRunner;
using TestDriven.Framework;
using TestDriven.Tests;
using Xunit;

[assembly: CustomTestRunner(typeof(CustomTestRunnerTests))]

namespace TestDriven.Tests
{
	// This assembly names the class as its runner, and the tests hand it in as the listener.
	public class CustomTestRunnerTests : ITestRunner, ITestListener
	{
		/// <summary>
		/// Static, so a call recorded by whichever instance of this class the runner uses is
		/// visible to the test.
		/// </summary>
		private static object[] _lastCall;
		private CustomTestRunner _runner = new CustomTestRunner();

		TestRunState ITestRunner.RunAssembly(ITestListener testListener, Assembly assembly)
		{
			_lastCall = new object[] { testListener, assembly };
			// Failure rather than NoTests, the enum's first value, so a forwarded call can't be
			// mistaken for one that was never forwarded.
			return TestRunState.Failure;
		}

		TestRunState ITestRunner.RunNamespace(ITestListener testListener, Assembly assembly, string ns)
		{
			_lastCall = new object[] { testListener, assembly, ns };
			return TestRunState.Failure;
		}

		TestRunState ITestRunner.RunMember(ITestListener testListener, Assembly assembly, MemberInfo member)
		{
			_lastCall = new object[] { testListener, assembly, member };
			return TestRunState.Failure;
		}

		[Fact]
		public void HandsEachRunToTheRunnerTheAssemblyNames()
		{
			Assembly assembly = GetType().Assembly;
			MemberInfo member = GetType();

			Assert.Equal(TestRunState.Failure, _runner.RunAssembly(this, assembly));
			// The arrays are compared element by element, so the same listener and assembly must
			// have reached the named runner.
			Assert.Equal(new object[] { this, assembly }, _lastCall);
			Assert.Equal(TestRunState.Failure, _runner.RunNamespace(this, assembly, "TestDriven.Tests"));
			Assert.Equal(new object[] { this, assembly, "TestDriven.Tests" }, _lastCall);
			Assert.Equal(TestRunState.Failure, _runner.RunMember(this, assembly, member));
			Assert.Equal(new object[] { this, assembly, member }, _lastCall);
		}

		[Fact]
		public void AssemblyWithoutTheAttributeHasNoTests()
		{
			// CustomTestRunner's own assembly serves as one that names no runner.
			Assembly assembly = typeof(CustomTestRunner).Assembly;

			Assert.Equal(TestRunState.NoTests, _runner.RunAssembly(this, assembly));
			Assert.Equal(TestRunState.NoTests, _runner.RunNamespace(this, assembly, "TestDriven"));
			Assert.Equal(TestRunState.NoTests, _runner.RunMember(this, assembly, typeof(CustomTestRunner)));
		}
	}
}
