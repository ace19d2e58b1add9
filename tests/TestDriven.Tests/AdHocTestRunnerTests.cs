using System.Threading;

using TestDriven.AdHoc.TestRunner;
using TestDriven.TestRunner.Framework;
using Xunit;

namespace TestDriven.Tests
{
	public class AdHocTestRunnerTests
	{
		private RecordingListener _listener = new RecordingListener();
		private AdHocTestRunner _runner = new AdHocTestRunner();

		private TestRunResult run(string cref)
		{
			return _runner.Run(_listener, _listener, typeof(Samples).Assembly.Location, cref);
		}

		[Fact]
		public void RunsStaticMethodWithDefaultParameters()
		{
			TestRunResult result = run("M:TestDriven.Tests.Samples.Describe(System.String[],System.String,System.Int32)");

			Assert.True(result.IsSuccess);
			Assert.True(Assert.Single(_listener.Finished).IsSuccess);
			Assert.Equal(new string[] { "0 null 0" }, _listener.Lines.ToArray());
		}

		[Fact]
		public void ThrowingInstanceMethodFailsAndIsDisposed()
		{
			TestRunResult result = run("M:TestDriven.Tests.Samples.Fail");

			Assert.True(result.IsFailure);
			Assert.Equal("sample failure", result.Message);
			Assert.True(_listener.Finished[0].IsFailure);
			Assert.True(Samples.Disposed);
		}

		[Theory]
		[InlineData("P:TestDriven.Tests.Samples.Answer", "42")]
		[InlineData("T:TestDriven.Tests.Samples", "7")]
		public void RunsPropertyGetterAndMain(string cref, string value)
		{
			Assert.True(run(cref).IsSuccess);
			Assert.Equal(new string[] { value }, _listener.Lines.ToArray());
		}

		[Theory]
		[InlineData("N:TestDriven.Tests", "You can't execute a namespace as an ad-hoc test.")]
		[InlineData("M:TestDriven.Tests.Samples.Missing", "M:TestDriven.Tests.Samples.Missing")]
		[InlineData("T:TestDriven.Tests.Samples.NoDefaultConstructor", "or a 'Main' method.")]
		[InlineData("M:TestDriven.Tests.Samples.NoDefaultConstructor.Run", "must have a default constructor.")]
		[InlineData("T:TestDriven.Tests.Samples.TwoMains", "Found more than 1 Main method.")]
		[InlineData("P:TestDriven.Tests.Samples.WriteOnly", "Property doesn't have a 'get' method.")]
		public void ReportsWhatItCannotRun(string cref, string message)
		{
			Assert.Null(run(cref));
			Assert.Contains(message, _listener.Lines[0]);
		}

		[Fact]
		public void AbortStopsALoopingRun()
		{
			Thread thread = new Thread(delegate()
			{
				try
				{
					run("M:TestDriven.Tests.Samples.Loop");
				}
				catch (ThreadAbortException)
				{
					Thread.ResetAbort();
				}
			});
			// A background thread, so a run that Abort fails to stop can't keep the tests alive.
			thread.IsBackground = true;
			thread.Start();
			Assert.True(Samples.Looping.WaitOne(10000));

			_runner.Abort();

			Assert.True(thread.Join(10000));
			Assert.True(_listener.Finished[0].IsFailure);
		}
	}
}
