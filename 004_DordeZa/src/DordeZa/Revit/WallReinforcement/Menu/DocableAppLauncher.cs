using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Ac.AppApi.v3_0_2.Models.Menu;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using DordeZa.Revit.WallReinforcement.Commands;
using System.Drawing;

namespace DordeZa.Revit.WallReinforcement.Menu
{
    /// <summary>
    /// Exposes the plug-in's commands as a dockable menu; it derives from MarshalByRefObject so the
    /// host can call it across an application domain boundary by reference.
    /// </summary>
    [Serializable]
    public class DocableAppLauncher : MarshalByRefObject, IDocableMenuCreator
    {
        public DocableAppLauncher() { }

        /// <summary>
        /// Builds three groups in a fixed order: placement, configuration, then visibility; the
        /// order here is the order the groups are added to the menu.
        /// </summary>
        public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
        {
            // Every item points its command at this same assembly, so the commands must live in
            // the assembly that contains this launcher.
            string locationOfAssembly = Assembly.GetExecutingAssembly().Location;

            var docableMenu = new DocableMenu();

            // Each item uses the command's full type name both as its identifier and as the class
            // to run, so renaming or moving a command class changes both at once.
            DockableMenuItem item0 = new DockableMenuItem(typeof(cCreateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cCreateWallReinforcement"), locationOfAssembly, typeof(cCreateWallReinforcement).FullName, (Bitmap)null);
            // Tooltip keys are the command name plus "Tooltip"; a new command needs both resource
            // keys.
            item0.ToolTip = Ac.Mui.Localization.GetString("cCreateWallReinforcementTooltip");

            DockableMenuItem item1 = new DockableMenuItem(typeof(cModifyWallReinforcement).FullName, Ac.Mui.Localization.GetString("cModifyWallReinforcement"), locationOfAssembly, typeof(cModifyWallReinforcement).FullName, (Bitmap)null);
            item1.ToolTip = Ac.Mui.Localization.GetString("cModifyWallReinforcementTooltip");

            DockableMenuItem item2 = new DockableMenuItem(typeof(cUpdateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cUpdateWallReinforcement"), locationOfAssembly, typeof(cUpdateWallReinforcement).FullName, (Bitmap)null);
            item2.ToolTip = Ac.Mui.Localization.GetString("cUpdateWallReinforcementTooltip");

            DockableMenuItem item3 = new DockableMenuItem(typeof(cPartialUpdateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cPartialUpdateWallReinforcement"), locationOfAssembly, typeof(cPartialUpdateWallReinforcement).FullName, (Bitmap)null);
            item3.ToolTip = Ac.Mui.Localization.GetString("cPartialUpdateWallReinforcementTooltip");

            DockableMenuItem item4 = new DockableMenuItem(typeof(cUpdateByDCWallReinforcement).FullName, Ac.Mui.Localization.GetString("cUpdateByDCWallReinforcement"), locationOfAssembly, typeof(cUpdateByDCWallReinforcement).FullName, (Bitmap)null);
            item4.ToolTip = Ac.Mui.Localization.GetString("cUpdateByDCWallReinforcementTooltip");

            DockableMenuItem item5 = new DockableMenuItem(typeof(cDeleteWallReinforcement).FullName, Ac.Mui.Localization.GetString("cDeleteWallReinforcement"), locationOfAssembly, typeof(cDeleteWallReinforcement).FullName, (Bitmap)null);
            item5.ToolTip = Ac.Mui.Localization.GetString("cDeleteWallReinforcementTooltip");

            DockableMenuItem item6 = new DockableMenuItem(typeof(cDeleteOnlyWallReinforcement).FullName, Ac.Mui.Localization.GetString("cDeleteOnlyWallReinforcement"), locationOfAssembly, typeof(cDeleteOnlyWallReinforcement).FullName, (Bitmap)null);
            item6.ToolTip = Ac.Mui.Localization.GetString("cDeleteOnlyWallReinforcementTooltip");

            DockableMenuItem item7 = new DockableMenuItem(typeof(cCreateRebarByFace).FullName, Ac.Mui.Localization.GetString("cCreateRebarByFace"), locationOfAssembly, typeof(cCreateRebarByFace).FullName, (Bitmap)null);
            item7.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarByFaceTooltip");

            DockableMenuItem item8 = new DockableMenuItem(typeof(cCreateRebarBetweenFaces).FullName, Ac.Mui.Localization.GetString("cCreateRebarBetweenFaces"), locationOfAssembly, typeof(cCreateRebarBetweenFaces).FullName, (Bitmap)null);
            item8.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarBetweenFacesTooltip");

            DockableMenuItem item9 = new DockableMenuItem(typeof(cCreateRebarFromFace).FullName, Ac.Mui.Localization.GetString("cCreateRebarFromFace"), locationOfAssembly, typeof(cCreateRebarFromFace).FullName, (Bitmap)null);
            item9.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarFromFaceTooltip");

            DocableMenuGroup rebarPlacementGroup = new DocableMenuGroup();
            // The second argument is the text used when the key has no localized string, so the
            // group keeps a readable title.
            rebarPlacementGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonInsertModifyUpdate", "Insert/Modify/Update");
            rebarPlacementGroup.MenuItems.Add(item0);
            rebarPlacementGroup.MenuItems.Add(item1);
            rebarPlacementGroup.MenuItems.Add(item2);
            rebarPlacementGroup.MenuItems.Add(item3);
            rebarPlacementGroup.MenuItems.Add(item4);
            rebarPlacementGroup.MenuItems.Add(item5);
            rebarPlacementGroup.MenuItems.Add(item6);
            // The three face rebar commands sit in the placement group here, while the ribbon
            // gives them their own stack.
            rebarPlacementGroup.MenuItems.Add(item7);
            rebarPlacementGroup.MenuItems.Add(item8);
            rebarPlacementGroup.MenuItems.Add(item9);
            docableMenu.MenuGroups.Add(rebarPlacementGroup);


            // Item numbering skips from 13 to 17; the names carry no meaning beyond being distinct
            // locals.
            DockableMenuItem item10 = new DockableMenuItem(typeof(cWallReinforcementConfigurator).FullName, Ac.Mui.Localization.GetString("cWallReinforcementConfigurator"), locationOfAssembly, typeof(cWallReinforcementConfigurator).FullName, (Bitmap)null);
            item10.ToolTip = Ac.Mui.Localization.GetString("cWallReinforcementConfiguratorTooltip");

            DockableMenuItem item11 = new DockableMenuItem(typeof(cFaceRebarConfigs).FullName, Ac.Mui.Localization.GetString("cFaceRebarConfigs"), locationOfAssembly, typeof(cFaceRebarConfigs).FullName, (Bitmap)null);
            item11.ToolTip = Ac.Mui.Localization.GetString("cFaceRebarConfigsTooltip");

            // Unlike the ribbon, this menu has no entries for loading families, help, selecting
            // with hide or isolate, or the pulldown separators.
            DockableMenuItem item12 = new DockableMenuItem(typeof(cWallLink).FullName, Ac.Mui.Localization.GetString("cWallLink"), locationOfAssembly, typeof(cWallLink).FullName, (Bitmap)null);
            item12.ToolTip = Ac.Mui.Localization.GetString("cWallLinkTooltip");

            DockableMenuItem item13 = new DockableMenuItem(typeof(cConfigurePaths).FullName, Ac.Mui.Localization.GetString("cConfigurePaths"), locationOfAssembly, typeof(cConfigurePaths).FullName, (Bitmap)null);
            item13.ToolTip = Ac.Mui.Localization.GetString("cConfigurePathsTooltip");

            DocableMenuGroup configuratorGroup = new DocableMenuGroup();
            configuratorGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonConfiguration", "Configuration");
            configuratorGroup.MenuItems.Add(item10);
            configuratorGroup.MenuItems.Add(item11);
            configuratorGroup.MenuItems.Add(item12);
            configuratorGroup.MenuItems.Add(item13);
            docableMenu.MenuGroups.Add(configuratorGroup);


            DockableMenuItem item17 = new DockableMenuItem(typeof(cCreateReinforcementSolid).FullName, Ac.Mui.Localization.GetString("cCreateReinforcementSolid"), locationOfAssembly, typeof(cCreateReinforcementSolid).FullName, (Bitmap)null);
            item17.ToolTip = Ac.Mui.Localization.GetString("cCreateReinforcementSolidTooltip");

            DockableMenuItem item18 = new DockableMenuItem(typeof(cCreateSelectedReinforcementSolid).FullName, Ac.Mui.Localization.GetString("cCreateSelectedReinforcementSolid"), locationOfAssembly, typeof(cCreateSelectedReinforcementSolid).FullName, (Bitmap)null);
            item18.ToolTip = Ac.Mui.Localization.GetString("cCreateSelectedReinforcementSolidTooltip");

            DockableMenuItem item19 = new DockableMenuItem(typeof(cCreateReinforcementSolidbyHost).FullName, Ac.Mui.Localization.GetString("cCreateReinforcementSolidbyHost"), locationOfAssembly, typeof(cCreateReinforcementSolidbyHost).FullName, (Bitmap)null);
            item19.ToolTip = Ac.Mui.Localization.GetString("cCreateReinforcementSolidbyHostTooltip");

            DocableMenuGroup geometryGroup = new DocableMenuGroup();
            geometryGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonVisibility", "Visibility");
            geometryGroup.MenuItems.Add(item17);
            geometryGroup.MenuItems.Add(item18);
            geometryGroup.MenuItems.Add(item19);
            docableMenu.MenuGroups.Add(geometryGroup);

            return docableMenu;
        }
    }
}
