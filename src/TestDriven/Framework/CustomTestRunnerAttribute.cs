using System;

namespace TestDriven.Framework
{
	/// <summary>
	/// Names the ITestRunner that CustomTestRunner hands this assembly's tests to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class CustomTestRunnerAttribute : Attribute
	{
		private Type _testRunnerType;

		public CustomTestRunnerAttribute(Type testRunnerType)
		{
			_testRunnerType = testRunnerType;
		}

		public Type TestRunnerType
		{
			get { return _testRunnerType; }
		}
	}
}
