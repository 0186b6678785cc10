/*
 * Turns a group field name into a display label through the localization lookup, and returns
 * English names as they are.
 */
using Ac.Mui;

namespace DordeZa.Revit.Extentions.Common.Controls
{
  public class ListViewFieldsTranslation
  {
    public static string TranslateGroupField(string value)
    {
      if (Localization.Language == "en")
      {
        return value;
      }
      if (value == "Identity Data")
      {
        return Localization.GetString("labelIdentityData", "Identity Data.");
      }
      if (value == "Other")
      {
        return Localization.GetString("labelOther", "Other.");
      }
      // Any name other than the three listed, such as "Dimensions", is returned unchanged.
      return value == "Graphics" ? Localization.GetString("labelGraphics", "Graphics.") : value;
    }
  }
}
