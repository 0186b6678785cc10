using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    public static class Culture
    {
        private static readonly CultureInfo OriginalCulture;
        private static readonly CultureInfo OriginalUICulture;

        /// <summary>
        /// Runs on first use, which CultureUtils forces before it changes a culture.
        /// </summary>
        static Culture()
        {
            OriginalCulture = Thread.CurrentThread.CurrentCulture;
            OriginalUICulture = Thread.CurrentThread.CurrentUICulture;
        }

        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = OriginalCulture;
            Thread.CurrentThread.CurrentUICulture = OriginalUICulture;
        }
    }
}
