// Stand-in for UnityEngine.Debug (one line per message on standard output) and the inspector attributes
// HideInInspector and Tooltip.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed false here; Unity is true in the editor and development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Log("[warning] " + message); }
        public static void LogError(object message) { Log("[error] " + message); }

        public static void LogException(Exception exception)
        {
            string at = exception.StackTrace == null ? "" : exception.StackTrace.Split('\n')[0].Trim();
            LogError(exception.GetType().Name + ": " + exception.Message + " " + at);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
