/*
 * Members for the ad-hoc runner tests to call by documentation id: static and instance methods, a
 * throwing method, an endless loop, a private getter and Main, a write-only property, and nested
 * types the runner refuses.
 */
using System;
using System.Threading;

namespace TestDriven.Tests
{
	public class Samples : IDisposable
	{
		public static bool Disposed;
		/// <summary>
		/// Set by Loop once it runs, so a test can wait for the loop before aborting it.
		/// </summary>
		public static ManualResetEvent Looping = new ManualResetEvent(false);

		public static string Describe(string[] items, string text, int number)
		{
			return items.Length + " " + (text == null ? "null" : text) + " " + number;
		}

		public void Fail()
		{
			throw new InvalidOperationException("sample failure");
		}

		public static void Loop()
		{
			Looping.Set();
			while (true)
				Thread.Sleep(10);
		}

		private int Answer
		{
			get { return 42; }
		}

		public string WriteOnly
		{
			set { }
		}

		private static int Main()
		{
			return 7;
		}

		public void Dispose()
		{
			Disposed = true;
		}

		public class NoDefaultConstructor
		{
			public NoDefaultConstructor(int value)
			{
			}

			public void Run()
			{
			}
		}

		public class TwoMains
		{
			public static void Main()
			{
			}

			public static void Main(string[] args)
			{
			}
		}
	}
}
