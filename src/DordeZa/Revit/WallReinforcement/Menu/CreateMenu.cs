using System.Drawing;
using Autodesk.Revit.UI;
using DordeZa.Revit.MenuBuilder.Ribbon;
using DordeZa.Revit.WallReinforcement.Commands;
using DordeZa.Revit.WallReinforcement.Properties;
using Ac.Mui;
using DordeZa.Utilities.AppDomainUtils;
using System.Runtime.CompilerServices;


#if !PRODUCTION
using DordeZa.Utilities;
using System.Reflection;
#endif

namespace DordeZa.Revit.WallReinforcement.Menu
{
    internal class CreateMenu
    {
        public static bool InitializedFromRevitStartUp = false;
        private static MenuBuilder.Ribbon.MenuBuilder _menuBuilder;

        public static void Create(UIControlledApplication application)
        {
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            _menuBuilder = new MenuBuilder.Ribbon.MenuBuilder(
                application, 
                System.Reflection.Assembly.GetExecutingAssembly().Location,
                GetLocalizedString,
                GetLocalizedBitmap,
                GetEHelpLink);
            CreateNewStyleMenu(GetTabName(), GetPanelName());
        }

        public static string GetPanelName()
        {
            return CurrentComponent.Component.DisplayName;
        }

        public static string GetTabName()
        {
            string tabName = CurrentPackage.Package
                .Parameters.GetValue("RibbonTabName");
            if (string.IsNullOrWhiteSpace(tabName))
            {
                tabName = CurrentComponent.Component
                    .Parameters.GetValue("RibbonTabName");
            }
            return tabName;
        }

        private static void CreateNewStyleMenu(string tabName, string panelName)
        {
            CreateRibbon itemBuilder = new CreateRibbon(_menuBuilder);
            MenuBuilder.Ribbon.Menu menu = new MenuBuilder.Ribbon.Menu(_menuBuilder);

            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfInsertMenuItem());
            _menuBuilder.AddMenuItem( menu.CreateSeparator("FirstSeparator"));
            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfModifyMenuItem());
            _menuBuilder.AddMenuItem(menu.CreateSeparator());
            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfUpdateMenuItem());
            _menuBuilder.AddMenuItem(menu.CreateSeparator());
            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfDeleteMenuItem());
            _menuBuilder.AddMenuItem(menu.CreateSeparator());
            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfConfigMenuItem());
            _menuBuilder.AddMenuItem(menu.CreateSeparator());
            _menuBuilder.AddMenuItem(itemBuilder.CreateReinfSolidMenuItem());
            _menuBuilder.AddMenuItem(menu.CreateSeparator());
            _menuBuilder.AddMenuItem(itemBuilder.CreateFaceRebarItem());

            _menuBuilder.BuildMenu(tabName, panelName);
            _menuBuilder.UpdateMenuItemVisibility(tabName, panelName, "Logs", false);
            _menuBuilder.UpdateMenuItemVisibility(tabName, panelName, "logSeparator", false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLocalizedString(string key)
        {
            return Localization.GetString(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap GetLocalizedBitmap(string key)
        {
            return GetImageFromResource(key);
        }

        public static string GetEHelpLink()
        {
            return cEHelp.GetHelpURL();
        }

        private static Bitmap GetImageFromResource(string name)
        {
            return Properties.Resources.ResourceManager.GetObject(name) as Bitmap;
        }
    }
}
