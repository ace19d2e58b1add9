using System;
using System.IO;
using System.Reflection;
using System.Threading;

using TestDriven.AdHoc.TestRunner;
using TestDriven.Framework;
using TestDriven.TestRunner.Framework;
using TortaTec.Xml.Documentation;

namespace TestRunnerHost
{
	/// <summary>
	/// Does the add-in's part: hands a user's assembly, or one of its members, to the runners.
	/// </summary>
	public class Program
	{
		private static Assembly _assembly;
		private static AdHocTestRunner _adHocTestRunner = new AdHocTestRunner();
		private static bool _adHocRunning;

		public static void Main(string[] args)
		{
			_assembly = Assembly.LoadFrom(args[0]);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(resolve);
			Console.CancelKeyPress += new ConsoleCancelEventHandler(cancel);
			ConsoleListener listener = new ConsoleListener();
			string cref = args.Length > 1 ? args[1] : null;

			TestRunState state = runCustom(listener, cref);
			if (state != TestRunState.NoTests || cref == null)
			{
				Console.WriteLine("Custom runner: " + state);
				return;
			}

			try
			{
				_adHocRunning = true;
				TestRunResult result = _adHocTestRunner.Run(listener, listener, args[0], cref);
				if (result != null)
					Console.WriteLine("Ad-hoc run: " + (result.IsSuccess ? "passed" : "failed"));
			}
			catch (ThreadAbortException)
			{
				Thread.ResetAbort();
				Console.WriteLine("The run was aborted.");
			}
		}

		private static TestRunState runCustom(ConsoleListener listener, string cref)
		{
			CustomTestRunner runner = new CustomTestRunner();
			if (cref == null)
				return runner.RunAssembly(listener, _assembly);
			if (cref.StartsWith("N:"))
				return runner.RunNamespace(listener, _assembly, cref.Substring(2));

			MemberInfo member;
			try
			{
				member = MemberInfoUtilities.FindMemberInfo(_assembly, cref);
			}
			catch (Exception)
			{
				// The ad-hoc run looks the cref up again and prints why it names nothing.
				return TestRunState.NoTests;
			}
			return runner.RunMember(listener, _assembly, member);
		}

		// AdHocTestRunner loads the assembly by its file's name, which only this resolves.
		private static Assembly resolve(object sender, ResolveEventArgs args)
		{
			if (new AssemblyName(args.Name).Name == Path.GetFileNameWithoutExtension(_assembly.Location))
				return _assembly;
			return null;
		}

		// Only an ad-hoc run can be aborted; before it, Ctrl+C ends the host as usual.
		private static void cancel(object sender, ConsoleCancelEventArgs e)
		{
			e.Cancel = _adHocRunning;
			_adHocTestRunner.Abort();
		}
	}
}
