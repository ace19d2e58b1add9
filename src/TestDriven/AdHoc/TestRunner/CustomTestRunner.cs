/*
 * Forwards every assembly, namespace and member run to a runner type named by the assembly's
 * CustomTestRunnerAttribute. When the assembly has no such attribute, each call returns NoTests
 * without running anything. A new runner instance is created for every call, so no state carries
 * over between runs.
 */
using System;
using System.Reflection;

using TestDriven.Framework;

namespace TestDriven.AdHoc.TestRunner
{
	public class CustomTestRunner : ITestRunner
	{
		public TestRunState RunAssembly(ITestListener testListener, Assembly assembly)
		{
			ITestRunner testRunner = findTestRunner(assembly);
			if (testRunner == null) return TestRunState.NoTests;
			return testRunner.RunAssembly(testListener, assembly);
		}

		public TestRunState RunNamespace(ITestListener testListener, Assembly assembly, string ns)
		{
			ITestRunner testRunner = findTestRunner(assembly);
			if (testRunner == null) return TestRunState.NoTests;
			return testRunner.RunNamespace(testListener, assembly, ns);
		}

		public TestRunState RunMember(ITestListener testListener, Assembly assembly, MemberInfo member)
		{
			ITestRunner testRunner = findTestRunner(assembly);
			if (testRunner == null) return TestRunState.NoTests;
			return testRunner.RunMember(testListener, assembly, member);
		}

		private static ITestRunner findTestRunner(Assembly assembly)
		{
			Type testRunnerType = findTestRunnerType(assembly);
			if (testRunnerType == null) return null;

			// Passing true lets a non-public parameterless constructor be used. The cast throws if
			// the named type does not implement ITestRunner.
			return (ITestRunner) Activator.CreateInstance(testRunnerType, true);
		}

		private static Type findTestRunnerType(Assembly assembly)
		{
			// Inherited attributes are ignored, and only the first attribute returned is used.
			object[] customAttributes = assembly.GetCustomAttributes(typeof(CustomTestRunnerAttribute), false);
			if (customAttributes.Length == 0) return null;
			CustomTestRunnerAttribute attribute = (CustomTestRunnerAttribute) customAttributes[0];
			// A null TestRunnerType makes findTestRunner return null, which callers report as
			// NoTests.
			return attribute.TestRunnerType;
		}
	}
}
