/*
 * Finds this add-in's component and its installed record inside the package that CurrentPackage
 * loads, and keeps both in static fields for the rest of the program. All the work happens once,
 * in the static constructor, the first time the class is used.
 */
using System;
using Tallenex.Products;

namespace DordeZa.Revit.WallReinforcement
{
    class CurrentComponent
    {
        public static Component Component;
        public static InstalledComponent InstalledComponent;

        /// <summary>
        /// If this constructor throws, the type is unusable and every later access raises
        /// TypeInitializationException. Reading CurrentPackage.Package runs CurrentPackage's own
        /// initialization first.
        /// </summary>
        static CurrentComponent()
        {
            if (CurrentPackage.Package == null)
                throw new Exception(Ac.Mui.Localization.GetString("messageUnableToLoadProductInformation") + CurrentComponentId.Id + "')");

            Component = CurrentPackage.Package.Components.GetComponent(CurrentComponentId.Id);
            if (Component == null)
                throw new Exception(Ac.Mui.Localization.GetString("messageSoftware") + CurrentComponentId.Id + Ac.Mui.Localization.GetString("messageNotFoundInProduct") + CurrentPackage.Package.Definition.Id + "')");

            if (CurrentPackage.InstalledPackage == null)
                throw new Exception(Ac.Mui.Localization.GetString("messageUnableToLoadInstalledProduct") + CurrentComponentId.Id + "')");

            InstalledComponent = CurrentPackage.InstalledPackage.InstalledComponents.GetInstalledComponent(CurrentComponentId.Id);
            if (InstalledComponent == null)
                throw new Exception(Ac.Mui.Localization.GetString("messageInstalledSoftware") + CurrentComponentId.Id + Ac.Mui.Localization.GetString("messageNotFoundInProduct") + CurrentPackage.InstalledPackage.Id + "')");
        }
    }
}
