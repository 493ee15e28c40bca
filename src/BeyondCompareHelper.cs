using System.Diagnostics;

namespace PlanForm
{
    /// <summary>
    /// Runs Beyond Compare to copy folders.
    /// </summary>
    internal static class BeyondCompareHelper
    {
        /// <summary>
        /// Path of the Beyond Compare program.
        /// </summary>
        public static string ApplicationPath { get; set; } = @"C:\Program Files\Beyond Compare 3\BCompare.exe";

        /// <summary>
        /// Runs the program with the arguments, waits for it and returns whether it exited with 0.
        /// </summary>
        public static bool CopyFiles(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(ApplicationPath, arguments);
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                return p.ExitCode == 0;
            }
        }
    }
}
