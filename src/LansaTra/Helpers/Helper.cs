using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace LansaTra.Helpers
{
    /// <summary>
    /// Paths, timings and the attributes of the program's own assembly, which holds these helpers.
    /// </summary>
    public static class Helper
    {
        private static Assembly Program => typeof(Helper).Assembly;

        public static string AppendPath(string sPath, string sFile)
        {
            return Path.Combine(sPath, sFile);
        }

        public static string ElapsedTime(Stopwatch stopwatch)
        {
            return stopwatch.Elapsed.ToString(@"hh\:mm\:ss\.ff");
        }

        /// <summary>
        /// A version of 1.0.* holds the days since 1 January 2000 as its build and half the
        /// seconds since midnight as its revision.
        /// </summary>
        public static DateTime BuildDate
        {
            get
            {
                Version version = Program.GetName().Version;
                return new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2);
            }
        }

        public static string BuildNumber => $"Build {Program.GetName().Version} ({BuildDate:yyyy-MM-dd})";

        public static string AssemblyProduct => Program.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? string.Empty;

        public static string AssemblyTitle => Program.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? string.Empty;

        public static string AssemblyCopyright => Program.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
    }
}
