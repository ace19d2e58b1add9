/*
 * xUnit tests that run members of Samples through AdHocTestRunner by documentation id. They check
 * the returned result, the lines written to the trace listener, and the summaries reported as
 * tests finish, including the messages for ids the runner refuses and an abort of an endless run.
 */
using System.Collections.Generic;
using System.Threading;

using TestDriven.AdHoc.TestRunner;
using TestDriven.TestRunner.Framework;
using Xunit;

namespace TestDriven.Tests
{
	// Each test hands itself to the runner as both listeners.
	public class AdHocTestRunnerTests : ITestListener, ITraceListener
	{
		/// <summary>
		/// Filled by the two listener methods below; xUnit makes a new instance for each test, so
		/// both lists start empty.
		/// </summary>
		private List<TestResultSummary> _finished = new List<TestResultSummary>();
		private List<string> _lines = new List<string>();
		private AdHocTestRunner _runner = new AdHocTestRunner();

		void ITestListener.TestFinished(TestResultSummary summary)
		{
			_finished.Add(summary);
		}

		void ITraceListener.WriteLine(string text)
		{
			_lines.Add(text);
		}

		private TestRunResult run(string cref)
		{
			// The id is looked up in this test assembly, where Samples lives, which the runner
			// gets by its file location.
			return _runner.Run(this, this, typeof(Samples).Assembly.Location, cref);
		}

		[Fact]
		public void RunsStaticMethodWithDefaultParameters()
		{
			// Describe gets no arguments from the runner, so the line shows defaults: items.Length
			// 0, text null printed as "null", number 0.
			TestRunResult result = run("M:TestDriven.Tests.Samples.Describe(System.String[],System.String,System.Int32)");

			Assert.True(result.IsSuccess);
			Assert.True(Assert.Single(_finished).IsSuccess);
			Assert.Equal(new string[] { "0 null 0" }, _lines.ToArray());
		}

		[Fact]
		public void ThrowingInstanceMethodFailsAndIsDisposed()
		{
			// Fail is an instance method, so the runner has to create a Samples; the Disposed
			// check shows it disposes that instance after the throw.
			TestRunResult result = run("M:TestDriven.Tests.Samples.Fail");

			Assert.True(result.IsFailure);
			Assert.Equal("sample failure", result.Message);
			Assert.True(_finished[0].IsFailure);
			Assert.True(Samples.Disposed);
		}

		[Theory]
		[InlineData("P:TestDriven.Tests.Samples.Answer", "42")]
		[InlineData("T:TestDriven.Tests.Samples", "7")]
		public void RunsPropertyGetterAndMain(string cref, string value)
		{
			// The P: row runs the getter and the T: row runs the type's Main; the value each
			// returns reaches the trace listener as text.
			Assert.True(run(cref).IsSuccess);
			Assert.Equal(new string[] { value }, _lines.ToArray());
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
			// A null result means nothing ran: the reason is the first trace line and no test is
			// reported finished.
			Assert.Null(run(cref));
			Assert.Contains(message, _lines[0]);
			Assert.Empty(_finished);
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
			// Waits until Loop has started, so Abort hits a running test rather than one still
			// being set up.
			Assert.True(Samples.Looping.WaitOne(10000));

			_runner.Abort();

			Assert.True(thread.Join(10000));
			// The aborted test is still reported, as a failure.
			Assert.True(_finished[0].IsFailure);
		}
	}
}
