// Stand-in for the engine-side runtime that the generated trees are compiled against.

using System;
using System.Diagnostics;

namespace Behave.Runtime
{
    /// <summary>
    /// Logging and the runtime clock.
    /// </summary>
    public static class Resources
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>
        /// Seconds since the clock started.
        /// </summary>
        public static float Time
        {
            get
            {
                return (float)clock.Elapsed.TotalSeconds;
            }
        }

        public static void Log(string message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
