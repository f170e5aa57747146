using System;
using System.IO;

namespace Nortemex
{
	/// <summary>
	/// The main logging class.
	/// </summary>
	public class Logger
	{
		const string TS_FORMAT = "yyyy-MM-dd HH:mm:ss";
		static StreamWriter sw = null;
		static readonly object swLock = new object();

		public static void Log(Type type, string message, Exception e)
		{
			if (!Config.LoggingEnabled)
				return;
			// Any failure is swallowed so logging never throws to callers; if the file can't be
			// opened, the writer stays null and the next call retries. One lock covers opening
			// and writing, so two threads never both open the file.
			try
			{
				lock (swLock)
				{
					if (sw == null)
					{
						sw = File.AppendText(Config.GetLogFilePath());
					}
					sw.WriteLine(DateTime.Now.ToString(TS_FORMAT) + " [" + type + "] " + message);
					if (e != null)
					{
						sw.WriteLine(e.Message);
						sw.WriteLine(e.StackTrace);
					}
					// Flushed after each entry so it reaches disk without waiting for the writer
					// to close.
					sw.Flush();
				}
			}
			catch
			{
			}
		}

		public static void Log(object obj, string message, Exception e)
		{
			// A null object logs nothing.
			if (obj == null)
				return;
			Log(obj.GetType(), message, e);
		}

		public static void Log(Type type, string message)
		{
			Log(type, message, null);
		}

		public static void Log(object obj, string message)
		{
			Log(obj, message, null);
		}
	}
}
