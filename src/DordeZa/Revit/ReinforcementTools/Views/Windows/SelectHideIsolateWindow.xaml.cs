using System;
using System.Windows;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;

namespace DordeZa.Revit.ReinforcementTools.Views.Windows
{
    /// <summary>
    /// Modeless: each button sets the handler's action and raises the event, and Revit runs the
    /// handler when it is free.
    /// </summary>
    public partial class SelectHideIsolateWindow
    {
        private readonly ExternalEvent _externalEvent;
        private readonly SelectHideIsolateHandler _handler;

        public SelectHideIsolateWindow(ExternalEvent externalEvent, SelectHideIsolateHandler handler)
        {
            InitializeComponent();
            _externalEvent = externalEvent;
            _handler = handler;
        }

        private void ActionButton_OnClick(object sender, RoutedEventArgs e)
        {
            _handler.Action = (SelectHideIsolateAction)Enum.Parse(typeof(SelectHideIsolateAction), (string)((FrameworkElement)sender).Tag);
            _externalEvent.Raise();
        }
    }
}
