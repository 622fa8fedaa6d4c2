// Stands in for the Unity engine: Debug, printing to the console.
using System;

namespace UnityEngine
{
	public class Debug
	{
		static readonly object s_lock = new object();

		/// <summary>
		/// Lines go to standard output with a severity prefix and no stack trace, unlike Unity's
		/// log.
		/// </summary>
		static void Write(string prefix, object message)
		{
			lock (s_lock)
			{
				Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
			}
		}

		public static void Log(object message)
		{
			Write(string.Empty, message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}

		public static void LogException(Exception exception)
		{
			Write("Exception: ", exception);
		}
	}
}
