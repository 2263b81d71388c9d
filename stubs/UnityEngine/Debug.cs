// Stand-in for Unity's Debug: writes to Engine.Log (null = silent); safe to call from any thread.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object s_Lock = new object();

		static void Write(string level, object message)
		{
			lock (s_Lock)
			{
				System.IO.TextWriter log = Engine.Log;
				if (log == null)
					return;
				log.WriteLine(level + (message == null ? "Null" : message.ToString()));
				log.Flush();
			}
		}

		public static void Log(object message)
		{
			Write("", message);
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
