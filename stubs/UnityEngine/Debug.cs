// Stand-in for the Unity engine (UnityEngine): Debug writes to standard output and reaches the
// handlers registered with Application.RegisterLogCallback.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Emit(exception.GetType().FullName + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            string strText = message == null ? "Null" : message.ToString();
            // Plain logs reach the handlers with an empty stack trace; Unity normally supplies
            // one.
            Application.Emit(strText, type == LogType.Log ? "" : Environment.StackTrace, type);
        }
    }
}
