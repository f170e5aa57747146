/*
 * Shows an error message box, then logs the message via Logger.Log; object overloads log the
 * runtime type, and two-argument overloads log with a null exception.
 */
using System;
using System.Windows.Forms;

namespace Nortemex
{
	public class ErrorHandler
	{
		public static void Handle(Type type, string message, Exception e)
		{
			MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Logger.Log(type, message, e);
		}

		public static void Handle(object obj, string message, Exception e)
		{
			Handle(obj.GetType(), message, e);
		}

		public static void Handle(Type type, string message)
		{
			Handle(type, message, null);
		}

		public static void Handle(object obj, string message)
		{
			Handle(obj, message, null);
		}
	}
}
