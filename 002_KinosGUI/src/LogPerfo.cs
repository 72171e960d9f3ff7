/*
 * In DEBUG builds, Enter starts a stopwatch keyed by method name and Exit removes that entry. In
 * other builds the Conditional attribute makes the compiler drop every call to both.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace KinosGUI
{
    internal static class LogPerfo
    {
    #region Fields

        private static readonly Dictionary<string, Stopwatch> list = new Dictionary<string, Stopwatch>();

    #endregion

    #region Methods

        [Conditional("DEBUG")]
        internal static void Enter(string methodName)
        {
            // A repeated Enter for a name that is still pending keeps the first stopwatch running,
            // so its start time is not reset.
            if (!list.ContainsKey(methodName))
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                list.Add(methodName, sw);
            }
        }

        [Conditional("DEBUG")]
        public static void Exit(string methodName)
        {
            if (list.ContainsKey(methodName))
            {
                list.Remove(methodName);
            }
        }

    #endregion
    }
}
