/*
 * Window code-behind that ties the window's lifecycle to a view model supplied as DataContext
 * after construction. On first load it notifies the view model once, and on closing it asks the
 * view model whether closing is allowed, cancelling the close if not.
 */
using System.ComponentModel;
using System.Windows;
using DordeZa.Wpf.Extensions.Base;
using DordeZa.Wpf.Preload;

namespace DordeZa.BimTreeCore.UI.ParametersSelection
{
    public partial class SelectParametersMainView
    {
        public SelectParametersMainView()
        {
            // Runs before InitializeComponent, so it happens before the XAML is loaded.
            Preloader.Load();
            Closing += ViewClosing;
            Loaded += MainView_Loaded;
            InitializeComponent();
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            ((ViewModelBase)DataContext).ViewLoaded();
            // Loaded can fire again if the window is re-hosted; detaching keeps ViewLoaded to one
            // call.
            Loaded -= MainView_Loaded;
        }

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            ViewModelBase context = (ViewModelBase)DataContext;
            if (!context.CanClose(null))
            {
                // Prevent closing untill the user terminates open processes or turns off editing
                e.Cancel = true;
                return;
            }

            // Detached first so a Close event raised from CloseView doesn't re-enter this closing
            // window.
            context.Close -= CloseView;
            context.CloseView(true);
        }


        public void CloseView(bool b)
        {
            // WPF allows DialogResult only on windows shown with ShowDialog.
            DialogResult = b;
            ((ViewModelBase)DataContext).Close -= CloseView;
            Close();
        }
    }
}
