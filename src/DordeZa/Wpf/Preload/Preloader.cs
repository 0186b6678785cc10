/*
 * Instantiates and discards several types and creates one throwaway telemetry event, so their
 * assemblies load and static initializers run when Load is called.
 */
using Ac.WpfControls;
using DordeZa.DataAnalytics;
using DordeZa.HelpWindow.ToolTipModlessWindow;
using DordeZa.Microsoft.Xaml.Behaviors.Media;
using DordeZa.TreeListViewControl.TreeListViewCustom;
using DordeZa.Wpf.Common;
using DordeZa.Wpf.Controls;
using DordeZa.Wpf.Extensions;
using DordeZa.Wpf.Styles;

namespace DordeZa.Wpf.Preload;

public static class Preloader
{
    public static void Load()
    {
        // The same simple names exist in several imported namespaces, so full names keep each
        // reference unambiguous.
        new DordeZa.Wpf.Extensions.WpfStylesPreload();
        new DordeZa.Wpf.Styles.WpfStylesPreload();
        new DordeZa.Wpf.Controls.Preload();
        new DordeZa.Wpf.Common.Preload();
        new Ac.WpfControls.IntegerUpDown();
        new TextChangedBehavior();
        new HelpItem();
        new PlaySoundAction();
        // The returned event is discarded.
        TelemetryEvent.Create("dummy", "dummy", 1);
    }
}
