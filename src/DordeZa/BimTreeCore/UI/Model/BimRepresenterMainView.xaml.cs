using System.ComponentModel;
using System.Windows;
using DordeZa.BimTreeCore.Models;
using DordeZa.Wpf.Extensions.Base;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace DordeZa.BimTreeCore.UI.Model
{
    /// <summary>
    /// Interaction logic for BimRepresenterMainView.xaml
    /// </summary>
    public partial class BimRepresenterMainView
    {
        public BimRepresenterMainView(BimRepresenterModel bimModel)
        {
            // Set before InitializeComponent so bindings find the model while the XAML loads.
            DataContext = bimModel;
            // Connect close instructions from the view model
            Closing += ViewClosing;
            // When view is fully loaded the view model is notified
            Loaded += MainView_Loaded;

            // Lets the model close the window; CloseView detaches this handler again.
            bimModel.Close += CloseView;
            InitializeComponent();
        }


        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            ((BimRepresenterModel)DataContext).ViewLoaded();
            Loaded -= MainView_Loaded;
        }

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            // The model must also be a ViewModelBaseWithUIValidation, or this cast throws.
            ViewModelBaseWithUIValidation context = (ViewModelBaseWithUIValidation)DataContext;
            if (!context.CanClose(null))
            {
                // Prevent closing untill the user terminates open processes or turns off editing
                e.Cancel = true;
                return;
            }

            context.Close -= CloseView;
            context.CloseView(true);
        }


        private void CloseView(bool b)
        {
            // DialogResult can only be set when the window was shown with ShowDialog.
            DialogResult = b;
            ((BimRepresenterModel)DataContext).Close -= CloseView;
            Close();
        }
    }

    
}
