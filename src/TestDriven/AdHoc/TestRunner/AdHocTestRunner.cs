/*
 * Runs one member, named by a documentation-ID string, as an ad-hoc test. It loads the assembly
 * and resolves the member, then picks a method through AdHocDefaults and builds default arguments
 * for it. The method is invoked statically or on a freshly constructed instance, and a single-test
 * result goes to the test listener and back to the caller. Setup failures are written to the trace
 * listener and return null without notifying the test listener. Run records its thread in a shared
 * field so that Abort, called from elsewhere, can interrupt it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

using TortaTec.Xml.Documentation;
using TestDriven.TestRunner;
using TestDriven.TestRunner.Framework;

namespace TestDriven.AdHoc.TestRunner {

	/// <summary>
	/// Used to find the default method for a member and run it.
	/// </summary>
	public class AdHocTestRunner : MarshalByRefObject, ITestRunner
	{
		/// <summary>
		/// Holds the thread currently inside Run. It is non-null only while a run is in progress.
		/// </summary>
		private Thread _thread = null;

		public TestRunResult Run(
			ITestListener testListener,
			ITraceListener traceListener,
			string assemblyPath,
			string testPath)
		{
			try
			{
				// Set before any work starts so that an Abort arriving during member lookup or
				// invocation can reach this thread.
				_thread = Thread.CurrentThread;

				using (new TraceListenerInitializer(traceListener))
				{
					return runAdHoc(
						testListener,
						traceListener,
						assemblyPath,
						testPath);
				}
			}
			finally
			{
				_thread = null;
			}
		}

		private TestRunResult runAdHoc(
			ITestListener testListener,
			ITraceListener traceListener,
			string assemblyPath,
			string cref)
		{
			// A null target returns null without writing any trace message.
			if (cref == null)
				return null;

			// Documentation IDs prefixed "N:" denote namespaces, which have no method to invoke.
			if (cref.StartsWith("N:"))
			{
				traceListener.WriteLine("You can't execute a namespace as an ad-hoc test.");
				return null;
			}

			// find member info and find default method for it
			string assemblyFileName = Path.GetFileNameWithoutExtension(assemblyPath);
			// Loads by assembly name rather than by path: "C:\bin\Foo.Tests.dll" becomes
			// "Foo.Tests", which is resolved through normal probing.
			Assembly assembly = Assembly.Load(assemblyFileName);
			
			MemberInfo member;
			try
			{
				member = MemberInfoUtilities.FindMemberInfo(assembly, cref);
			}
			catch (Exception e)
			{
				traceListener.WriteLine(e.Message);
				return null;
			}

			MethodInfo method;
			try
			{
				method = AdHocDefaults.GetDefaultMethod(member);
				// A type with no Main gets an explanatory message. Other members that yield no
				// method, such as fields, return null silently.
				if (method == null && member is Type)
				{
					traceListener.WriteLine(
						"The target type doesn't contain tests from a known test " +
						"framework or a 'Main' method.");
					return null;
				}
				if (method == null)
					return null;
			}
			catch (Exception e)
			{
				traceListener.WriteLine(e.Message);
				return null;
			}

			object[] parameters;
			ParameterInfo[] parameterInfos;
			try
			{
				// get default parameters
				parameterInfos = method.GetParameters();
				// Array parameters receive zero-length arrays of the same rank, so Main(string[]
				// args) gets an empty args array. Other parameters receive null.
				parameters = AdHocDefaults.GetDefaultParameters(parameterInfos);
			}
			catch (Exception e)
			{
				traceListener.WriteLine(e.Message);
				return null;
			}

			DateTime start = DateTime.Now;
			Exception exception = null;
			TestResultSummary resultSummary = null;
			// Cleared only when no instance can be constructed. It decides whether the finally
			// block reports to the test listener.
			bool started = true;

			// run method
			try
			{
				// Any non-null return value is traced under the "_verbose" category instead of
				// being checked.
				if (method.IsStatic)
				{
					// invoke static method
					object result = method.Invoke(null, parameters);
					if (result != null)
						Trace.WriteLine(result, "_verbose");
				}
				else
				{
					Type type = method.ReflectedType;
					ConstructorInfo ctor =
						type.GetConstructor(
							BindingFlags.Instance |
							BindingFlags.Public |
							BindingFlags.NonPublic,
							null,
							new Type[] {},
							null);
					if (ctor == null)
					{
						traceListener.WriteLine(
							"The containing class must have a default constructor.");
						// The return still runs the finally block below, which builds a summary.
						// Clearing the flag keeps that summary from reaching the test listener.
						started = false;
						return null;
					}

					// invoke non-static method
					object instance = ctor.Invoke(new object[0]);

					try
					{
						// The instance is disposed whether or not the method throws.
						object result = method.Invoke(instance, parameters);
						if (result != null)
							Trace.WriteLine(result, "_verbose");
					}
					finally
					{
						IDisposable disposable = instance as IDisposable;
						if (disposable != null)
							disposable.Dispose();
					}
				}
			}
			catch (TargetInvocationException e)
			{
				// Unwraps the reflection wrapper so that the message and stack trace belong to the
				// exception the method itself threw.
				exception = e.InnerException;
			}
			catch (Exception e)
			{
				exception = e;
			}
			finally
			{
				resultSummary = new TestResultSummary();
				resultSummary.Name = cref;
				resultSummary.IsExecuted = true;
				// The measured time includes constructing and disposing the instance, not just the
				// method call.
				resultSummary.TimeSpan = DateTime.Now - start;
				resultSummary.TestRunner = this.GetType().FullName;
				resultSummary.TotalTests = 1;
				if (exception == null)
				{
					resultSummary.IsFailure = false;
					resultSummary.IsSuccess = true;
				}
				else
				{
					resultSummary.IsFailure = true;
					resultSummary.IsSuccess = false;
					resultSummary.Message = exception.Message;
					resultSummary.StackTrace = exception.ToString();
				}
				if (started)
					testListener.TestFinished(resultSummary);
			}

			// Copies the summary so that the caller receives the same outcome the listener saw.
			TestRunResult runResult = new TestRunResult();
			runResult.IsExecuted = resultSummary.IsExecuted;
			runResult.IsFailure = resultSummary.IsFailure;
			runResult.IsSuccess = resultSummary.IsSuccess;
			runResult.Message = resultSummary.Message;
			runResult.Name = resultSummary.Name;
			runResult.StackTrace = resultSummary.StackTrace;
			runResult.TestRunner = resultSummary.TestRunner;
			runResult.TotalTests = resultSummary.TotalTests;
			return runResult;

		}

		public void Abort()
		{
			// Read once: Run may clear the field between a check and the call.
			Thread thread = _thread;
			if (thread != null)
				thread.Abort();
		}

	}
}
