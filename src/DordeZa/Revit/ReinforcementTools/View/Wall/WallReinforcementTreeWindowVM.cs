/*
 * Builds the navigation tree for a wall reinforcement configuration window, where each node groups
 * tabs and each tab pairs a localized title and a view key with one settings object. The
 * constructor checks whether the configuration name differs from the one held in
 * MessageGenerator.PreviewConigurationName, stores the new name, converts the configuration in
 * place, wraps it in a view model, shows rebar type warnings only when the name changed, and then
 * builds the tree. InitTabs makes eleven top-level nodes, and the order in which it adds them is
 * the order shown. The nested ConfigItemsSynchronizer copies Add and Remove changes from an
 * observed collection into a config's Items list.
 */
using DordeZa.CommonControls.UI.TreeConfiguration.Classes;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ac.Mui;
using Localization = Ac.Mui.Localization;
using DordeZa.Wpf.Extensions.ObservableCollections;
using DordeZa.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Autodesk.Revit.DB.Structure;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;
using System.Collections.Specialized;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.Views.Windows;
using DordeZa.Revit.ReinforcementTools.Services;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.View.Wall
{
    public class WallReinforcementTreeWindowVm : TreeWindowVM
    {
        /// <summary>
        /// View model over the configuration passed to the constructor. Every tab's Data points
        /// into it, so all tabs edit the same object graph and not separate copies.
        /// </summary>
        private WallReinforcementConfigurationVM _reinfConfigVM;
        /// <summary>
        /// Static, so all instances share it and it holds the result from the most recently built
        /// window. It is read only inside the constructor, right after it is set.
        /// </summary>
        private static bool _isLoadedNewConfiguration;
        public WallReinforcementTreeWindowVm(WallReinforcementConfiguration reinfConfig) : base(reinfConfig)
        {
            // Compares against the name stored by the previous window. For example, opening
            // configuration "A" after "B" gives true and the warnings appear, while opening "A"
            // again right after gives false and they are skipped.
            _isLoadedNewConfiguration = reinfConfig.ConfigurationName != MessageGenerator.PreviewConigurationName;
            // Must run after the comparison. If the two lines were swapped, the names would always
            // match and the warnings would never be shown.
            MessageGenerator.PreviewConigurationName = reinfConfig.ConfigurationName;
            // Runs before the view model is created, so the view model wraps the already converted
            // configuration.
            ConfigurationUtilities.CovertFromOldConfig(reinfConfig, true);

            // Needs to exist before InitTabs, since every tab's Data is read from this object.
            _reinfConfigVM = new WallReinforcementConfigurationVM(reinfConfig);
            if (_isLoadedNewConfiguration)
                ShowRebarTypeWarnings(_reinfConfigVM);
            // Called last, once _reinfConfigVM is assigned; the tabs bind to its sub-objects.
            InitTabs();
        }

        /// <summary>
        /// Each TreeWindowTabs takes a localized title, whose second argument is the fallback text,
        /// and a key string naming the tab view. Each TreeViewNodeProvider takes a title, its tabs
        /// and a node key. Several tabs reuse one view key with different Data, so one view
        /// template serves several settings objects.
        /// </summary>
        private void InitTabs()
        {
            // All three common tabs get the same CommonSettings object as Data and differ only in
            // title and view key, so an edit in one tab shows up in the others.
            var commonSettings = new TreeWindowTabs(Localization.GetString("labelModifyConfigurationSettings", "Modify Configuration Settings"),
                "WallReinforcementCommonSettingsTab") { Data = _reinfConfigVM.CommonSettings };

            var wallCovers = new TreeWindowTabs(Localization.GetString("labelWallRebarCovers", "Wall Rebar Covers"),
                "WallReinforcementCoversTab") { Data = _reinfConfigVM.CommonSettings };

            var grouping = new TreeWindowTabs(Localization.GetString("labelGrouping", "Grouping"),
                "WallReinforcementGroupingTab") { Data = _reinfConfigVM.CommonSettings };

            // "Common" is the node's key string, separate from its localized title.
            var commonNode = new TreeViewNodeProvider(Localization.GetString("labelCommonSettings", "Common settings"),
                new ObservableCollectionEx<ITreeViewTabProvider> { commonSettings, wallCovers, grouping },
                "Common");
            // WPF pack URI for an icon compiled into the ReinforcementTools assembly. The path
            // after "component" must match a resource in that assembly, or the icon cannot be
            // found.
            commonNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_common_settings.png";

            // Set on the shared CommonSettings object, so it affects every view bound to it,
            // including all three common tabs.
            _reinfConfigVM.CommonSettings.MinCoverVisibility = Visibility.Visible;

            // External layer: the vertical and horizontal tabs get their own sub-settings, while
            // the covers tab gets the whole ExternalLayerMainBarSettings object.
            var wallLongBarCoverVertical = new TreeWindowTabs(Localization.GetString("labelVerticalRebar", "Vertical Rebar"),
                "WallReinforcementExternalVerticalConfigurationTab")
            {
                Data =
                _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings
            };
            var wallLongBarCoverHorizontal = new TreeWindowTabs(
                Localization.GetString("labelHorizontalRebar", "Horizontal Rebar"),
                "WallReinforcementExternalHorizontalConfigurationTab")
            {
                Data =
                _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings.HorizontalBarSettings
            };
            // The view key here is also used for the internal covers tab below; only the layer
            // object passed as Data differs.
            var wallLongBarCoverCover = new TreeWindowTabs(Localization.GetString("labelCovers", "Covers"),
                "WallReinforcementMainBarCoversConfigurationTab")
            {
                Data = _reinfConfigVM.WallMainBars.ExternalLayerMainBarSettings
            };
            var extWallLongBarNode = new TreeViewNodeProvider(Localization.GetString("labelExternalReinforcement", "External reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallLongBarCoverVertical, wallLongBarCoverHorizontal,
                    wallLongBarCoverCover }, "External");
            extWallLongBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_main_bars.png";

            // Mirrors the external layer block but reads InternalLayerMainBarSettings and uses
            // internal view keys for the bar tabs.
            var wallLongBarCoverIntVertical = new TreeWindowTabs(Localization.GetString("labelVerticalRebar", "Vertical Rebar"),
                "WallReinforcementInternalVerticalConfigurationTab")
            {
                Data =
                _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings.VerticalBarSettings
            };
            var wallLongBarCoverIntHorizontal = new TreeWindowTabs(
                Localization.GetString("labelHorizontalRebar", "Horizontal Rebar"),
                "WallReinforcementInternalHorizontalConfigurationTab")
            {
                Data =
                _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings.HorizontalBarSettings
            };
            var wallLongBarCoverIntCover = new TreeWindowTabs(Localization.GetString("labelCovers", "Covers"),
                "WallReinforcementMainBarCoversConfigurationTab")
            {
                Data = _reinfConfigVM.WallMainBars.InternalLayerMainBarSettings
            };
            var intWallLongBarNode = new TreeViewNodeProvider(Localization.GetString("labelInternalReinforcement", "Internal reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallLongBarCoverIntVertical, wallLongBarCoverIntHorizontal,
                    wallLongBarCoverIntCover }, "Internal");
            intWallLongBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_main_bars_internal.png";

            // The opening node draws its tabs from three separate view models: edge bars, diagonal
            // bars and U-stirrups. Each supplies the SideSettings of its opening settings.
            var wallOpenBarEdge = new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                "WallBarItemInConfigurationTab")
            {Data = _reinfConfigVM.WallEdgeBars.OpeningsSettings.SideSettings};
            var wallOpenBarDiag = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallDiagBars.OpeningSettings.SideSettings };
            var wallOpenBarUStir = new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                "WallReinforcementUStirrupItemConfigurationTab")
            { Data = _reinfConfigVM.WallUStirrups.OpeningSettings.SideSettings };
            var wallOpenBarNode = new TreeViewNodeProvider(Localization.GetString("labelOpeningReinforcement", "Opening reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallOpenBarEdge, wallOpenBarDiag,
                    wallOpenBarUStir }, "Opening");
            wallOpenBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_opening_bars.png";

            // Same three-tab pattern as openings, reading the DoorSettings of each bar view model.
            var wallDoorBarEdge = new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallEdgeBars.DoorSettings.SideSettings };
            var wallDoorBarDiag = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallDiagBars.DoorSettings.SideSettings };
            var wallDoorBarUStir = new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                "WallReinforcementUStirrupItemConfigurationTab")
            { Data = _reinfConfigVM.WallUStirrups.DoorSettings.SideSettings };
            var wallDoorBarNode = new TreeViewNodeProvider(Localization.GetString("labelDoorReinforcement", "Door reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallDoorBarEdge, wallDoorBarDiag, wallDoorBarUStir },
                "Door");
            wallDoorBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_door_reinforcement.png";

            // Same three-tab pattern again, reading the WindowSettings of each bar view model.
            var wallWindowBarEdge = new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallEdgeBars.WindowSettings.SideSettings };
            var wallWindowBarDiag = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallDiagBars.WindowSettings.SideSettings };
            var wallWindowBarUStir = new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                "WallReinforcementUStirrupItemConfigurationTab")
            { Data = _reinfConfigVM.WallUStirrups.WindowSettings.SideSettings };
            var wallWindowBarNode = new TreeViewNodeProvider(Localization.GetString("labelWindowReinforcement", "Window reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallWindowBarEdge, wallWindowBarDiag,
                    wallWindowBarUStir }, "Window");
            wallWindowBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_window_reinforcement.png";


            // The perimeter node has four tabs. The edge and diagonal tabs follow the earlier
            // pattern, but the U-stirrup tab has its own view key and its own data shape.
            var wallOpenEdgeBarEdge = new TreeWindowTabs(Localization.GetString("labelEdgeRebar", "Edge Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallEdgeBars.PerimeterSettings.SideSettings };
            var wallOpenEdgeBarDiag = new TreeWindowTabs(Localization.GetString("labelDiagonalRebar", "Diagonal Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallDiagBars.PerimeterSettings.SideSettings };
            // Created without Data. Data is assigned below, after the hook styles have been
            // aligned.
            var wallOpenEdgeBarUStir = new TreeWindowTabs(Localization.GetString("labelUOStirrups", "U/O-Stirrups"),
                "WallReinforcementPerimeterUStirrupConfigurationTab");
            // Copies the bar's RebarStyle onto the O-stirrup hook settings for the horizontal and
            // vertical perimeter stirrups. Any hook style stored in the configuration is
            // overwritten each time the tree is built.
            _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.OStirrupHook.RebarStyle = _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.RebarBar.RebarStyle;
            _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.OStirrupHook.RebarStyle = _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.RebarBar.RebarStyle;
            // Data is the whole PerimeterUStirrupSettings object, so the tab covers both the
            // horizontal and the vertical stirrup settings.
            wallOpenEdgeBarUStir.Data = _reinfConfigVM.WallUStirrups.PerimeterUStirrupSettings;

            // Additional edge bars belong to the perimeter node and use the common bar item view
            // key.
            var wallOpenEdgeBarAddEdge = new TreeWindowTabs(Localization.GetString("labelAdditionalEdgeRebar", "Additional Edge Rebar"),
                "WallBarItemInConfigurationTab")
            { Data = _reinfConfigVM.WallEdgeBars.AdditionalSettings.SideSettings };
            var wallOpenEdgeBarNode = new TreeViewNodeProvider(Localization.GetString("labelPerimeterReinforcement", "Perimeter reinforcement"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallOpenEdgeBarEdge, wallOpenEdgeBarDiag, wallOpenEdgeBarUStir,
                    wallOpenEdgeBarAddEdge },
                "Perimeter");
            wallOpenEdgeBarNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_edge_reinforcement.png";

            // The four corner tabs share the WallLConnectionTab view. They differ only in the
            // corner case passed as Data: LOuter, BOuter, LInner and BInner.
            var wallLConnectionTab = new TreeWindowTabs(Localization.GetString("labelLOuter", "L - Outer Corner"),
                "WallLConnectionTab")
            { Data = _reinfConfigVM.WallConnections.LConnectionSettings.LOuter };
            var wallLConnectionOuterTab = new TreeWindowTabs(Localization.GetString("labelBOuter", "B - Outer Corner"),
                "WallLConnectionTab")
            { Data = _reinfConfigVM.WallConnections.LConnectionSettings.BOuter };
            var wallLConnectionInnerTab = new TreeWindowTabs(Localization.GetString("labelLInner", "L - Inner Corner"),
                "WallLConnectionTab")
            { Data = _reinfConfigVM.WallConnections.LConnectionSettings.LInner };
            var wallLConnectionInnerOuterTab = new TreeWindowTabs(Localization.GetString("labelBInner", "B - Inner Corner"),
                "WallLConnectionTab")
            { Data = _reinfConfigVM.WallConnections.LConnectionSettings.BInner };
            var wallLConnectionNode = new TreeViewNodeProvider(Localization.GetString("labelLConnection", "L connection"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallLConnectionTab, wallLConnectionOuterTab,
                    wallLConnectionInnerTab, wallLConnectionInnerOuterTab }, "L connection");
            wallLConnectionNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_LConnection.png";

            // The T connection tab also uses the WallLConnectionTab view, this time fed with
            // TConnectionSettings.SideSettings.
            var wallTConnectionTab = new TreeWindowTabs(Localization.GetString("labelTConnection", "T Connection"),
                "WallLConnectionTab")
            { Data = _reinfConfigVM.WallConnections.TConnectionSettings.SideSettings };
            var wallTConnectionNode = new TreeViewNodeProvider(Localization.GetString("labelTConnection", "T connection"),
                new ObservableCollectionEx<ITreeViewTabProvider> { wallTConnectionTab },
                "T connection");
            wallTConnectionNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_TConnection.png";
            // Unlike the other nodes, this one also gets Data of its own: the full
            // TConnectionSettings, while its single tab holds only the SideSettings.
            wallTConnectionNode.Data = _reinfConfigVM.WallConnections.TConnectionSettings;

            // Single-tab node. It uses its own view key and reads SideSettings from
            // AdditionalBarSettings.
            var wallAdditionalEdgeTab = new TreeWindowTabs(Localization.GetString("labelAdditionalBar", "Additional bar"),
                "WallAdditionalReinforcementTab")
            { Data = _reinfConfigVM.WallAdditionalBars.AdditionalBarSettings.SideSettings };
            var wallAdditionalNode =
                new TreeViewNodeProvider(Localization.GetString("labelAdditionalReinf", "Additional reinforcement"),
                    new ObservableCollectionEx<ITreeViewTabProvider> { wallAdditionalEdgeTab },
                    "Additional");
            wallAdditionalNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_additional_edge_reinforcement.png";

            // Single-tab node bound to the SideSettings of the area fabric sheet settings.
            var wallFabricSheetEdgeTab = new TreeWindowTabs(Localization.GetString("labelFabricSheetArea", "Fabric Sheet Area"),
                "WallAreaFabricSheetReinforcementTab")
            { Data = _reinfConfigVM.WallFabricSheets.AreaFabricSheetSettings.SideSettings };
            var wallFabricSheetNode =
                new TreeViewNodeProvider(Localization.GetString("labelFabricSheetReinf", "Fabric sheet reinforcement"),
                                        new ObservableCollectionEx<ITreeViewTabProvider> { wallFabricSheetEdgeTab },
                                        "Fabric sheet");
            wallFabricSheetNode.ImageResourceName = "pack://application:,,,/DordeZa.Revit.ReinforcementTools;component\\Resources\\Icon_fabric_area.png";


            // The order of these Add calls sets the order of the nodes in the tree, starting with
            // common settings and ending with fabric sheets.
            TreeNodes.Add(commonNode);
            TreeNodes.Add(extWallLongBarNode);
            TreeNodes.Add(intWallLongBarNode);
            TreeNodes.Add(wallOpenBarNode);
            TreeNodes.Add(wallDoorBarNode);
            TreeNodes.Add(wallWindowBarNode);
            TreeNodes.Add(wallOpenEdgeBarNode);
            TreeNodes.Add(wallLConnectionNode);
            TreeNodes.Add(wallTConnectionNode);
            TreeNodes.Add(wallAdditionalNode);
            TreeNodes.Add(wallFabricSheetNode);
        }
        /// <summary>
        /// Takes object and passes it on unchanged. The constructor passes the whole configuration
        /// view model, so the service gets every setting at once.
        /// </summary>
        private static void ShowRebarTypeWarnings(object propValue)
        {
            RebarResetWarningService.ShowWarningsForConfiguration(propValue);
        }
        /// <summary>
        /// Meant to be attached as the CollectionChanged handler of a collection whose items line
        /// up position by position with _config.Items. Only Add and Remove are mirrored; Replace,
        /// Move and Reset leave Items as they are, after which the two lists can differ.
        /// </summary>
        public class ConfigItemsSynchronizer
        {
            /// <summary>
            /// The config whose Items list is kept in step. It is set once, in the constructor.
            /// </summary>
            private CustomConfigBaseBase _config;
            public ConfigItemsSynchronizer(CustomConfigBaseBase config)
            {
                _config = config;
            }
            /// <summary>
            /// Its signature matches NotifyCollectionChangedEventHandler, so it can be subscribed
            /// directly to a collection's CollectionChanged event.
            /// </summary>
            public void CollectionChanged(object sender,
                NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    // New items go where the collection put them; an add that gives no index appends.
                    int index = e.NewStartingIndex < 0 ? _config.Items.Count : e.NewStartingIndex;
                    // The index grows after each insert, so a multi-item add keeps its order. For
                    // example, two items with NewStartingIndex 2 go to positions 2 and 3.
                    foreach (object newItem in e.NewItems)
                    {
                        // Each new item is cast with "as" to CustomJoinItemWithType and wrapped in
                        // a CustomItemInConfig before it is inserted.
                        _config.Items.Insert(index++, new CustomItemInConfig(newItem as CustomJoinItemWithType));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    // The loop runs once per removed item. It uses OldStartingIndex only to locate
                    // the block of removed items, not the items themselves.
                    foreach (object oldItem in e.OldItems)
                    {
                        // The same index is removed each time because each removal shifts the
                        // later entries down. For example, removing two items at index 3 first
                        // drops position 3, then the entry that moved into position 3.
                        _config.Items.RemoveAt(e.OldStartingIndex);
                    }
                }

            }
        }
    }
}
