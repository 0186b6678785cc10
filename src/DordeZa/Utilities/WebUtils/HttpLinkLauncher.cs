using System;
using System.Diagnostics;

namespace DordeZa.Utilities.WebUtils
{
    public static class HttpLinkLauncher
    {
        /// <summary>
        /// Opens the address with the system's handler for it: the shell on Windows, xdg-open
        /// elsewhere. A failure is caught: the link just does not open.
        /// </summary>
        public static void OpenLink(string url)
        {
            try
            {
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix
                    ? new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false }
                    : new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Trace.WriteLine("Could not open " + url + ": " + e.Message);
            }
        }
    }
}
