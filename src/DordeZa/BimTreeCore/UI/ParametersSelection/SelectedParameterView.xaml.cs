/*
 * Code-behind for two parameter data grids whose preview key-down handlers pass the pressed key to
 * SelectRowByKeyPress on the grid that raised the event.
 */
using System;
using DordeZa.Common.ExtensionMethods;
using System.Windows.Controls;
using System.Windows.Input;

namespace DordeZa.BimTreeCore.UI.ParametersSelection
{
    public partial class SelectedParameterView
    {
        public SelectedParameterView()
        {
            InitializeComponent();
        }

        private void AvailableParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A sender that isn't a DataGrid gives null, and the call is skipped.
                DataGrid grid = sender as DataGrid;
                grid?.SelectRowByKeyPress(e.Key);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void SelectedParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Same handling as the available-parameters grid; any exception from key selection is
            // swallowed.
            try
            {
                DataGrid grid = sender as DataGrid;
                grid?.SelectRowByKeyPress(e.Key);
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
