using Autodesk.Revit.UI;

namespace DordeZa.Licensing.Messages
{
    public static class LicenseMessages
    {
        public static void ShowRefused(string productCode, string reason) =>
            TaskDialog.Show("Licence", "The " + productCode + " licence was refused.\n" + reason);
    }
}
