using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Autodesk.Revit.DB.Structure;
using DordeZa.Common.Model;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.View;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;

/// <summary>
/// The configuration as the configurator shows it: its groups, the way the tree window reads them.
/// </summary>
public class WallReinforcementConfigurationVM
{
    public WallReinforcementConfigurationVM(WallReinforcementConfiguration configuration, OwnerProperty owner = OwnerProperty.Project)
    {
        Configuration = configuration;
        RebarBars = FindRebarSettings(configuration, "").Select(s => new RebarBar(s.Key, s.Value, owner)).ToList();
        CommonSettings = new CommonSettings(configuration);
        WallMainBars = configuration.WallMainBars;
        var straight = configuration.WallStraightBars;
        WallEdgeBars = new WallEdgeBarsVM
        {
            OpeningsSettings = new(straight.OpeningStraightBarSettings),
            DoorSettings = new(straight.DoorStraightBarSettings),
            WindowSettings = new(straight.WindowStraightBarSettings),
            PerimeterSettings = new(straight.PerimeterStraightBarSettings),
            AdditionalSettings = new(straight.AdditionalStraightBarSettings)
        };
        var diagonal = configuration.WallDiagonalBars;
        WallDiagBars = new WallDiagBarsVM
        {
            OpeningSettings = new(diagonal.OpeningDiagonalBarSettings),
            DoorSettings = new(diagonal.DoorDiagonalBarSettings),
            WindowSettings = new(diagonal.WindowDiagonalBarSettings),
            PerimeterSettings = new(diagonal.PerimeterDiagonalBarSettings)
        };
        var stirrups = configuration.WallUStirrups;
        WallUStirrups = new WallUStirrupsVM
        {
            OpeningSettings = new(stirrups.OpeningUStirrupSettings),
            DoorSettings = new(stirrups.DoorUStirrupSettings),
            WindowSettings = new(stirrups.WindowUStirrupSettings),
            PerimeterUStirrupSettings = new PerimeterUStirrupSettingsVM
            {
                HorizontalPerimeterUStirrupSettings = new(stirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings, RebarBarOf(stirrups.PerimeterUStirrupSettings.HorizontalPerimeterUStirrupSettings.UStirrupRebar)),
                VerticalPerimeterUStirrupSettings = new(stirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings, RebarBarOf(stirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupRebar))
            }
        };
        WallConnections = configuration.WallConnections;
        WallAdditionalBars = new WallAdditionalBarsVM { AdditionalBarSettings = new(configuration.WallAdditionalBars.AdditionalBarSettings) };
        WallFabricSheets = new WallFabricSheetsVM { AreaFabricSheetSettings = new(configuration.WallFabricSheets.AreaFabricSheetSettings) };
    }

    public WallReinforcementConfiguration Configuration { get; }
    /// <summary>
    /// Every bar setting of the configuration, named by its path in it.
    /// </summary>
    public List<RebarBar> RebarBars { get; }
    public CommonSettings CommonSettings { get; }
    public WallMainBarsConfiguration WallMainBars { get; }
    public WallEdgeBarsVM WallEdgeBars { get; }
    public WallDiagBarsVM WallDiagBars { get; }
    public WallUStirrupsVM WallUStirrups { get; }
    public WallConnectionsConfiguration WallConnections { get; }
    public WallAdditionalBarsVM WallAdditionalBars { get; }
    public WallFabricSheetsVM WallFabricSheets { get; }

    private RebarBar RebarBarOf(object rebarSettings) => RebarBars.First(b => b.Settings == rebarSettings);

    private static IEnumerable<KeyValuePair<string, object>> FindRebarSettings(object settings, string path)
    {
        var properties = settings.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToList();
        if (properties.Any(p => p.PropertyType == typeof(RebarBarType)))
            yield return new KeyValuePair<string, object>(path, settings);
        foreach (var property in properties.Where(p => ConfigurationUtilities.IsSettingsType(p.PropertyType)))
            if (property.GetValue(settings) is { } value)
                foreach (var found in FindRebarSettings(value, path.Length == 0 ? property.Name : path + "." + property.Name))
                    yield return found;
    }
}

/// <summary>
/// The bar type and style of one bar setting of the configuration.
/// </summary>
public class RebarBar : IRebarBarType
{
    private readonly PropertyInfo _barType;
    private readonly PropertyInfo _style;

    public RebarBar(string name, object rebarSettings, OwnerProperty owner)
    {
        Name = name;
        Settings = rebarSettings;
        Owner = owner;
        _barType = rebarSettings.GetType().GetProperties().First(p => p.PropertyType == typeof(RebarBarType));
        _style = rebarSettings.GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(RebarStyle));
        IsRebarReset = ConfigurationUtilities.IsRebarReset(rebarSettings);
    }

    public string Name { get; }
    [Browsable(false)]
    public object Settings { get; }
    public OwnerProperty Owner { get; set; }
    public bool IsRebarReset { get; set; }

    [TypeConverter(typeof(RebarBarTypeConverter))]
    public DisplayModel? RebarBarType
    {
        get => _barType.GetValue(Settings) is RebarBarType type ? new DisplayModel(type.Name, type) : null;
        set => _barType.SetValue(Settings, value?.Value as RebarBarType);
    }

    public RebarStyle RebarStyle
    {
        get => _style == null ? RebarStyle.Standard : (RebarStyle)_style.GetValue(Settings);
        set => _style?.SetValue(Settings, value);
    }
}

public class OStirrupHook
{
    public RebarStyle RebarStyle { get; set; }
}

/// <summary>
/// The configuration-wide settings: its name, the common settings and which groups are made,
/// with whether the configurator shows the minimum cover.
/// </summary>
public class CommonSettings(WallReinforcementConfiguration configuration)
{
    public string ConfigurationName { get => configuration.ConfigurationName; set => configuration.ConfigurationName = value; }
    public WallCommonSettings Settings { get; } = configuration.CommonSettings;
    public bool CreateExternalLayerMainBars { get => configuration.WallMainBars.CreateExternalLayerMainBars; set => configuration.WallMainBars.CreateExternalLayerMainBars = value; }
    public bool CreateInternalLayerMainBars { get => configuration.WallMainBars.CreateInternalLayerMainBars; set => configuration.WallMainBars.CreateInternalLayerMainBars = value; }
    public bool CreateOpeningsStraightBars { get => configuration.WallStraightBars.CreateOpeningsStraightBars; set => configuration.WallStraightBars.CreateOpeningsStraightBars = value; }
    public bool CreateDoorsStraightBars { get => configuration.WallStraightBars.CreateDoorsStraightBars; set => configuration.WallStraightBars.CreateDoorsStraightBars = value; }
    public bool CreateWindowsStraightBars { get => configuration.WallStraightBars.CreateWindowsStraightBars; set => configuration.WallStraightBars.CreateWindowsStraightBars = value; }
    public bool CreatePerimeterStraightBars { get => configuration.WallStraightBars.CreatePerimeterStraightBars; set => configuration.WallStraightBars.CreatePerimeterStraightBars = value; }
    public bool CreateAdditionalStraightBars { get => configuration.WallStraightBars.CreateAdditionalStraightBars; set => configuration.WallStraightBars.CreateAdditionalStraightBars = value; }
    public bool CreateOpeningsDiagonalBars { get => configuration.WallDiagonalBars.CreateOpeningsDiagonalBars; set => configuration.WallDiagonalBars.CreateOpeningsDiagonalBars = value; }
    public bool CreateDoorsDiagonalBars { get => configuration.WallDiagonalBars.CreateDoorsDiagonalBars; set => configuration.WallDiagonalBars.CreateDoorsDiagonalBars = value; }
    public bool CreateWindowsDiagonalBars { get => configuration.WallDiagonalBars.CreateWindowsDiagonalBars; set => configuration.WallDiagonalBars.CreateWindowsDiagonalBars = value; }
    public bool CreatePerimeterDiagonalBars { get => configuration.WallDiagonalBars.CreatePerimeterDiagonalBars; set => configuration.WallDiagonalBars.CreatePerimeterDiagonalBars = value; }
    public bool CreateOpeningsUStirrups { get => configuration.WallUStirrups.CreateOpeningsUStirrups; set => configuration.WallUStirrups.CreateOpeningsUStirrups = value; }
    public bool CreateDoorsUStirrups { get => configuration.WallUStirrups.CreateDoorsUStirrups; set => configuration.WallUStirrups.CreateDoorsUStirrups = value; }
    public bool CreateWindowsUStirrups { get => configuration.WallUStirrups.CreateWindowsUStirrups; set => configuration.WallUStirrups.CreateWindowsUStirrups = value; }
    public bool CreatePerimeterUStirrups { get => configuration.WallUStirrups.CreatePerimeterUStirrups; set => configuration.WallUStirrups.CreatePerimeterUStirrups = value; }
    public bool CreateLConnectionBars { get => configuration.WallConnections.CreateLConnectionBars; set => configuration.WallConnections.CreateLConnectionBars = value; }
    public bool CreateTConnectionBars { get => configuration.WallConnections.CreateTConnectionBars; set => configuration.WallConnections.CreateTConnectionBars = value; }
    public bool CreateAdditionalBars { get => configuration.WallAdditionalBars.CreateAdditionalBars; set => configuration.WallAdditionalBars.CreateAdditionalBars = value; }
    public bool CreateFabricSheets { get => configuration.WallFabricSheets.CreateFabricSheets; set => configuration.WallFabricSheets.CreateFabricSheets = value; }
    /// <summary>
    /// Kept as the enum's number, so that these settings load where WPF is absent (Mono).
    /// </summary>
    private int _minCoverVisibility = (int)Visibility.Collapsed;
    public Visibility MinCoverVisibility { get => (Visibility)_minCoverVisibility; set => _minCoverVisibility = (int)value; }
}

/// <summary>
/// One group's settings, the way a tab of the tree window edits them.
/// </summary>
public class SettingsGroup<T>(T sideSettings)
{
    public T SideSettings { get; } = sideSettings;
}

public class WallEdgeBarsVM
{
    public SettingsGroup<OpeningStraightBarSettings> OpeningsSettings { get; set; }
    public SettingsGroup<OpeningStraightBarSettings> DoorSettings { get; set; }
    public SettingsGroup<OpeningStraightBarSettings> WindowSettings { get; set; }
    public SettingsGroup<PerimeterStraightBarSettings> PerimeterSettings { get; set; }
    public SettingsGroup<PerimeterStraightBarSettings> AdditionalSettings { get; set; }
}

public class WallDiagBarsVM
{
    public SettingsGroup<OpeningDiagonalBarSettings> OpeningSettings { get; set; }
    public SettingsGroup<OpeningDiagonalBarSettings> DoorSettings { get; set; }
    public SettingsGroup<OpeningDiagonalBarSettings> WindowSettings { get; set; }
    public SettingsGroup<PerimeterDiagonalBarSettings> PerimeterSettings { get; set; }
}

public class WallUStirrupsVM
{
    public SettingsGroup<OpeningUStirrupSettings> OpeningSettings { get; set; }
    public SettingsGroup<OpeningUStirrupSettings> DoorSettings { get; set; }
    public SettingsGroup<OpeningUStirrupSettings> WindowSettings { get; set; }
    public PerimeterUStirrupSettingsVM PerimeterUStirrupSettings { get; set; }
}

public class PerimeterUStirrupSettingsVM
{
    public PerimeterUStirrupSideVM HorizontalPerimeterUStirrupSettings { get; set; }
    public PerimeterUStirrupSideVM VerticalPerimeterUStirrupSettings { get; set; }
}

public class PerimeterUStirrupSideVM(OneSideUStirrupSettings settings, RebarBar rebarBar)
{
    public OneSideUStirrupSettings Settings { get; } = settings;
    public RebarBar RebarBar { get; } = rebarBar;
    public OStirrupHook OStirrupHook { get; } = new OStirrupHook();
}

public class WallAdditionalBarsVM
{
    public SettingsGroup<WallAdditionalBarSettings> AdditionalBarSettings { get; set; }
}

public class WallFabricSheetsVM
{
    public SettingsGroup<WallAreaFabricSheetSettings> AreaFabricSheetSettings { get; set; }
}
