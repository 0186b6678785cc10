using System;
using System.Diagnostics;

namespace DordeZa.Utilities.WebUtils
{
    public static class HttpLinkLauncher
    {
        /// <summary>
        /// Opens the address with the system's handler for it. A failure is caught: the link just
        /// does not open.
        /// </summary>
        public static void OpenLink(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Trace.WriteLine("Could not open " + url + ": " + e.Message);
            }
        }
    }
}
