/*
 * Loads the product package and finds the installed copy that matches this assembly's location,
 * and caches both in static fields. CheckCurrentPackageAndSoftware forces that loading and the
 * component lookup, and turns any failure into a message box and a false result.
 */
using System;
using Tallenex.Products;

namespace DordeZa.Revit.WallReinforcement
{
    class CurrentPackage
    {
        public static Package Package;
        public static InstalledPackageBase InstalledPackage;

        static CurrentPackage()
        {
            Package = Package.Load();
            if (Package == null)
                throw new Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");

            // The installed package is matched by the running assembly's file location.
            InstalledPackage = InstalledPackageAnalizer.GetInstalledPackage(Package, System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (InstalledPackage == null)
                throw new Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");
        }
    }



    class CheckCurrentPackageAndSoftware
    {
        public static bool Check()
        {
            try
            {
                // These reads only make both static constructors run. A throw from either one, or
                // a null along the chain, lands in the catch.
                var packId = CurrentPackage.Package.Definition.Id;
                var instPackId = CurrentPackage.InstalledPackage.Id;
                var soft = CurrentComponent.Component.Definition.Id;
                var instSoft = CurrentComponent.InstalledComponent.Id;

                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(Ac.Mui.Localization.GetString("messageUnableToLoadProductInf") + Environment.NewLine + Ac.Mui.Localization.GetString("messageReinstallProduct"));
                LoggingUtility.ExceptionHandlingForms.ExceptionHandler.Show(e);
                return false;
            }
        }

    }
}
