using System.ComponentModel;
using System.Windows;
using DordeZa.Wpf.Extensions.Base;
using DordeZa.Wpf.Preload;

namespace DordeZa.BimTreeCore.UI.Grouping
{
    /// <summary>
    /// Provides the view for selecting grouping parameters.
    /// </summary>
    public partial class SimpleSelectItemsMainWindow : Window
    {
        /// <summary>
        /// Provides the view for selecting grouping parameters.
        /// </summary>
        public SimpleSelectItemsMainWindow()
        {
            Preloader.Load();
            // Closing is routed through ViewClosing, so the title-bar close also asks the view
            // model's CanClose.
            Closing += ViewClosing;
            Loaded += MainView_Loaded;
            InitializeComponent();
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            // fire view initialized event
            ((ViewModelBase)DataContext).ViewLoaded();
            Loaded -= MainView_Loaded;
        }

        /// <summary>
        /// Warns user on possible loss of unsaved data and closes the view.
        /// </summary>
        private void ViewClosing(object sender, CancelEventArgs e)
        {
            var bimModel = (ViewModelBase)DataContext;
            // if we cannot close, cancel closing
            if (bimModel.CanClose(null) == false)
            {
                e.Cancel = true;
                return;
            }
            // Detached first, so a Close the view model raises from CloseView does not call back
            // into this closing window.
            bimModel.Close -= CloseView;
            bimModel.CloseView(true);
        }

        /// <summary>
        /// Sets the dialog result, removes the close handler from the view model and closes the window
        /// </summary>
        public void CloseView(bool dialogResult)
        {
            // WPF allows DialogResult only on a window opened with ShowDialog, and throws
            // InvalidOperationException otherwise.
            DialogResult = dialogResult;
            ((ViewModelBase)DataContext).Close -= CloseView;
            Close();
        }
    }
}
