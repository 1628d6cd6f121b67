// Stand-in for the Unity engine: Debug, the log. Each line goes to the Console
// and to Debug.Lines, where a test reads what was logged (Engine.Reset clears it).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        // Every logged line in order: warnings start "Warning: ", errors start "Error: ".
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("Error: " + Text(message));
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string line)
        {
            lock (Lines)
            {
                Lines.Add(line);
            }
            Console.WriteLine(line);
        }
    }
}
