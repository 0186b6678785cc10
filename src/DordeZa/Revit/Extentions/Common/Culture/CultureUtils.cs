using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DordeZa.Revit.Extentions.Common.Culture;

public static class CultureUtils
{
    /// <summary>
    /// Sets the thread's UI culture to the given language, after Ac.Mui has kept the original
    /// that ResetCurrentCultureToOriginal restores. An unknown language leaves the culture as it is.
    /// </summary>
    public static void SetUiCulture(string language)
    {
        RuntimeHelpers.RunClassConstructor(typeof(Ac.Mui.Utils.Culture).TypeHandle);
        try
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(language);
        }
        catch (CultureNotFoundException)
        {
        }
    }
}
