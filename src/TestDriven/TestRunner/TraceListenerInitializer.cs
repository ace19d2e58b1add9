using System.Diagnostics;

using TestDriven.TestRunner.Framework;

namespace TestDriven.TestRunner
{
	public class TraceListenerInitializer : TraceListener
	{
		private ITraceListener _traceListener;

		public TraceListenerInitializer(ITraceListener traceListener)
		{
			_traceListener = traceListener;
			Trace.Listeners.Add(this);
		}

		// ITraceListener has only whole lines, so each piece written goes on as one.
		public override void Write(string message)
		{
			_traceListener.WriteLine(message);
		}

		public override void WriteLine(string message)
		{
			_traceListener.WriteLine(message);
		}

		// The category sorts the output for the add-in; the listener gets the text alone.
		public override void WriteLine(string message, string category)
		{
			WriteLine(message);
		}

		protected override void Dispose(bool disposing)
		{
			Trace.Listeners.Remove(this);
			base.Dispose(disposing);
		}
	}
}
