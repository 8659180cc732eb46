// Stand-in for UnityEngine.Debug and UnityEngine.LogType (engine not available): writes log lines to the console
// and passes them to the callback set by Application.RegisterLogCallback.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		static void Write(LogType type, string text, string stackTrace)
		{
			Console.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text);
			if (Application.logCallback != null)
				Application.logCallback(text, stackTrace, type);
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message == null ? "Null" : message.ToString(), "");
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message == null ? "Null" : message.ToString(), "");
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
			if (exception.StackTrace != null)
				Console.WriteLine(exception.StackTrace);
		}
	}
}
