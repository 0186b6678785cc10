/*
 * Builds the dockable-panel form of the add-in's menu: one DocableMenu holding three titled
 * groups, insert/modify/update with ten commands, configuration with four and visibility with
 * three, added in that order. Each item is built the same way: the command class's full name is
 * passed, the label and tooltip are looked up in Ac.Mui.Localization under the short class name
 * and that name plus "Tooltip", and the item refers to the assembly this code runs from. Texts
 * come out in whatever language is current when the method runs, which StartUp sets from the
 * configuration during Revit startup.
 */
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Ac.AppApi.v3_0_2.Models.Menu;
using Autodesk.Revit.UI;
using System;
using System.Reflection;
using DordeZa.Revit.WallReinforcement.Commands;

namespace DordeZa.Revit.WallReinforcement.Menu
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain use this object
    /// through a proxy instead of a copy.
    /// </summary>
    [Serializable]
    public class DocableAppLauncher : MarshalByRefObject, IDocableMenuCreator
    {
        /// <summary>
        /// A public parameterless constructor lets the type be created by name, for example through
        /// Activator, with no arguments to supply.
        /// </summary>
        public DocableAppLauncher() { }

        /// <summary>
        /// Builds a new menu on every call and caches nothing, so a later call picks up the
        /// language that is current at that time.
        /// </summary>
        public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
        {
            // Location is the full path of the file this code was loaded from, so every item below
            // refers back to this same add-in assembly.
            string locationOfAssembly = Assembly.GetExecutingAssembly().Location;

            var docableMenu = new DocableMenu();

            // The full type name is passed twice, with the localized label and the assembly path
            // between them. The resource keys are string literals, so renaming a command class
            // changes the FullName values but leaves the keys unchanged.
            DockableMenuItem createItem = new DockableMenuItem(typeof(cCreateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cCreateWallReinforcement"), locationOfAssembly, typeof(cCreateWallReinforcement).FullName, null);
            // The tooltip key is the label key with "Tooltip" appended, for example
            // "cCreateWallReinforcement" becomes "cCreateWallReinforcementTooltip".
            createItem.ToolTip = Ac.Mui.Localization.GetString("cCreateWallReinforcementTooltip");

            DockableMenuItem modifyItem = new DockableMenuItem(typeof(cModifyWallReinforcement).FullName, Ac.Mui.Localization.GetString("cModifyWallReinforcement"), locationOfAssembly, typeof(cModifyWallReinforcement).FullName, null);
            modifyItem.ToolTip = Ac.Mui.Localization.GetString("cModifyWallReinforcementTooltip");

            DockableMenuItem updateItem = new DockableMenuItem(typeof(cUpdateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cUpdateWallReinforcement"), locationOfAssembly, typeof(cUpdateWallReinforcement).FullName, null);
            updateItem.ToolTip = Ac.Mui.Localization.GetString("cUpdateWallReinforcementTooltip");

            DockableMenuItem partialUpdateItem = new DockableMenuItem(typeof(cPartialUpdateWallReinforcement).FullName, Ac.Mui.Localization.GetString("cPartialUpdateWallReinforcement"), locationOfAssembly, typeof(cPartialUpdateWallReinforcement).FullName, null);
            partialUpdateItem.ToolTip = Ac.Mui.Localization.GetString("cPartialUpdateWallReinforcementTooltip");

            DockableMenuItem updateByWallLinkItem = new DockableMenuItem(typeof(cUpdateByDCWallReinforcement).FullName, Ac.Mui.Localization.GetString("cUpdateByDCWallReinforcement"), locationOfAssembly, typeof(cUpdateByDCWallReinforcement).FullName, null);
            updateByWallLinkItem.ToolTip = Ac.Mui.Localization.GetString("cUpdateByDCWallReinforcementTooltip");

            DockableMenuItem deleteItem = new DockableMenuItem(typeof(cDeleteWallReinforcement).FullName, Ac.Mui.Localization.GetString("cDeleteWallReinforcement"), locationOfAssembly, typeof(cDeleteWallReinforcement).FullName, null);
            deleteItem.ToolTip = Ac.Mui.Localization.GetString("cDeleteWallReinforcementTooltip");

            DockableMenuItem deleteOnlyItem = new DockableMenuItem(typeof(cDeleteOnlyWallReinforcement).FullName, Ac.Mui.Localization.GetString("cDeleteOnlyWallReinforcement"), locationOfAssembly, typeof(cDeleteOnlyWallReinforcement).FullName, null);
            deleteOnlyItem.ToolTip = Ac.Mui.Localization.GetString("cDeleteOnlyWallReinforcementTooltip");

            DockableMenuItem rebarByFaceItem = new DockableMenuItem(typeof(cCreateRebarByFace).FullName, Ac.Mui.Localization.GetString("cCreateRebarByFace"), locationOfAssembly, typeof(cCreateRebarByFace).FullName, null);
            rebarByFaceItem.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarByFaceTooltip");

            DockableMenuItem rebarBetweenFacesItem = new DockableMenuItem(typeof(cCreateRebarBetweenFaces).FullName, Ac.Mui.Localization.GetString("cCreateRebarBetweenFaces"), locationOfAssembly, typeof(cCreateRebarBetweenFaces).FullName, null);
            rebarBetweenFacesItem.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarBetweenFacesTooltip");

            DockableMenuItem rebarFromFaceItem = new DockableMenuItem(typeof(cCreateRebarFromFace).FullName, Ac.Mui.Localization.GetString("cCreateRebarFromFace"), locationOfAssembly, typeof(cCreateRebarFromFace).FullName, null);
            rebarFromFaceItem.ToolTip = Ac.Mui.Localization.GetString("cCreateRebarFromFaceTooltip");

            // Definition.Text is the group title; group titles pass an English text together with
            // the key, while item labels pass only the key.
            DocableMenuGroup rebarPlacementGroup = new DocableMenuGroup();
            rebarPlacementGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonInsertModifyUpdate", "Insert/Modify/Update");
            // The items go in this order: create, modify, the three updates, the two deletes, and
            // then the three face-based rebar commands.
            rebarPlacementGroup.MenuItems.Add(createItem);
            rebarPlacementGroup.MenuItems.Add(modifyItem);
            rebarPlacementGroup.MenuItems.Add(updateItem);
            rebarPlacementGroup.MenuItems.Add(partialUpdateItem);
            rebarPlacementGroup.MenuItems.Add(updateByWallLinkItem);
            rebarPlacementGroup.MenuItems.Add(deleteItem);
            rebarPlacementGroup.MenuItems.Add(deleteOnlyItem);
            rebarPlacementGroup.MenuItems.Add(rebarByFaceItem);
            rebarPlacementGroup.MenuItems.Add(rebarBetweenFacesItem);
            rebarPlacementGroup.MenuItems.Add(rebarFromFaceItem);
            // The group is added only after it is filled, and groups join MenuGroups in creation
            // order, so this one comes first.
            docableMenu.MenuGroups.Add(rebarPlacementGroup);


            // The configuration items follow the same pattern, using the class name as the key and
            // the same name plus "Tooltip" for the tooltip.
            DockableMenuItem configuratorItem = new DockableMenuItem(typeof(cWallReinforcementConfigurator).FullName, Ac.Mui.Localization.GetString("cWallReinforcementConfigurator"), locationOfAssembly, typeof(cWallReinforcementConfigurator).FullName, null);
            configuratorItem.ToolTip = Ac.Mui.Localization.GetString("cWallReinforcementConfiguratorTooltip");

            DockableMenuItem faceRebarConfigsItem = new DockableMenuItem(typeof(cFaceRebarConfigs).FullName, Ac.Mui.Localization.GetString("cFaceRebarConfigs"), locationOfAssembly, typeof(cFaceRebarConfigs).FullName, null);
            faceRebarConfigsItem.ToolTip = Ac.Mui.Localization.GetString("cFaceRebarConfigsTooltip");

            DockableMenuItem wallLinkItem = new DockableMenuItem(typeof(cWallLink).FullName, Ac.Mui.Localization.GetString("cWallLink"), locationOfAssembly, typeof(cWallLink).FullName, null);
            wallLinkItem.ToolTip = Ac.Mui.Localization.GetString("cWallLinkTooltip");

            DockableMenuItem configurePathsItem = new DockableMenuItem(typeof(cConfigurePaths).FullName, Ac.Mui.Localization.GetString("cConfigurePaths"), locationOfAssembly, typeof(cConfigurePaths).FullName, null);
            configurePathsItem.ToolTip = Ac.Mui.Localization.GetString("cConfigurePathsTooltip");

            // The second group holds the two configurators, the wall link command and path
            // configuration, in that order.
            DocableMenuGroup configuratorGroup = new DocableMenuGroup();
            configuratorGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonConfiguration", "Configuration");
            configuratorGroup.MenuItems.Add(configuratorItem);
            configuratorGroup.MenuItems.Add(faceRebarConfigsItem);
            // In the ribbon, cWallLink heads its stack; here it comes after the two configurator
            // items.
            configuratorGroup.MenuItems.Add(wallLinkItem);
            configuratorGroup.MenuItems.Add(configurePathsItem);
            docableMenu.MenuGroups.Add(configuratorGroup);


            // These three solid commands make up the last group and match the ribbon's solid stack
            // one to one.
            DockableMenuItem solidItem = new DockableMenuItem(typeof(cCreateReinforcementSolid).FullName, Ac.Mui.Localization.GetString("cCreateReinforcementSolid"), locationOfAssembly, typeof(cCreateReinforcementSolid).FullName, null);
            solidItem.ToolTip = Ac.Mui.Localization.GetString("cCreateReinforcementSolidTooltip");

            DockableMenuItem selectedSolidItem = new DockableMenuItem(typeof(cCreateSelectedReinforcementSolid).FullName, Ac.Mui.Localization.GetString("cCreateSelectedReinforcementSolid"), locationOfAssembly, typeof(cCreateSelectedReinforcementSolid).FullName, null);
            selectedSolidItem.ToolTip = Ac.Mui.Localization.GetString("cCreateSelectedReinforcementSolidTooltip");

            DockableMenuItem solidByHostItem = new DockableMenuItem(typeof(cCreateReinforcementSolidbyHost).FullName, Ac.Mui.Localization.GetString("cCreateReinforcementSolidbyHost"), locationOfAssembly, typeof(cCreateReinforcementSolidbyHost).FullName, null);
            solidByHostItem.ToolTip = Ac.Mui.Localization.GetString("cCreateReinforcementSolidbyHostTooltip");

            // The variable is named geometryGroup, but its title comes from the key
            // "buttonVisibility".
            DocableMenuGroup geometryGroup = new DocableMenuGroup();
            geometryGroup.Definition.Text = Ac.Mui.Localization.GetString("buttonVisibility", "Visibility");
            geometryGroup.MenuItems.Add(solidItem);
            geometryGroup.MenuItems.Add(selectedSolidItem);
            geometryGroup.MenuItems.Add(solidByHostItem);
            docableMenu.MenuGroups.Add(geometryGroup);

            // The returned menu holds exactly the three groups built above, with seventeen items
            // in total.
            return docableMenu;
        }
    }
}
