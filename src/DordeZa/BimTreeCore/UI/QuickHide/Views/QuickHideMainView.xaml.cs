/*
 * Shows the quick-hide view model in a page that Revit docks as a pane. The model arrives through
 * SetModel, which calls ViewLoaded at once when the model has no ParentView. Otherwise the first
 * Loaded event calls ViewLoaded, provided a DataContext is set. SetupDockablePane registers the
 * page with Revit as a hidden floating pane.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DordeZa.BimTreeCore.ViewModels.BIM;
using DordeZa.CommonControls.UI.RepositoriesUI.RepositoryManager.Views;
using DordeZa.Wpf.Extensions.Base;
using Autodesk.Revit.UI;

namespace DordeZa.BimTreeCore.UI.QuickHide.Views
{
    public partial class QuickHideMainView : Page, IDockablePaneProvider
    {
        public QuickHideMainView()
        {
            // Runs before InitializeComponent, so it happens ahead of any XAML parsing.
            Wpf.Preload.Preloader.Load();
            Loaded += MainView_Loaded;
            InitializeComponent();
        }
        /// <summary>
        /// Simple way to load view model to view.
        /// </summary>
        /// <param name="bimModel"></param>
        public void SetModel(QuickHideRepresenterModel bimModel)
        {
            DataContext = bimModel;
            // A model without a ParentView is initialized here, without waiting for Loaded.
            if (bimModel.ParentView == null)
                ((QuickHideRepresenterModel) DataContext).ViewLoaded();
        }

        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
                ((QuickHideRepresenterModel) DataContext).ViewLoaded();
            // Unsubscribing limits this to the first Loaded event, because WPF raises Loaded again
            // each time the page is re-shown.
            Loaded -= MainView_Loaded;
        }

        /// <summary>
        /// Warns user on possible loss of unsaved data and closes the view.
        /// </summary>
        private void ViewClosing(object sender, CancelEventArgs e)
        {
            var bimModel = (ViewModelBaseWithUIValidation)DataContext;
            // if we cannot close, cancel closing
            if (bimModel.CanClose(null) == false)
            {
                // Setting Cancel keeps the view open when the model refuses to close.
                e.Cancel = true;
                return;
            }
            bimModel.Close -= CloseView;
            bimModel.CloseView(true);
        }

        /// <summary>
        /// Removes the close handler from the view model
        /// </summary>
        private void CloseView(bool result)
        {
            ((QuickHideRepresenterModel) DataContext).Close -= CloseView;
        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            data.FrameworkElement.Height = 500;
            data.FrameworkElement.Width = 500;
            data.InitialState.DockPosition
                = DockPosition.Floating;
            // The arguments are left, top, right and bottom, so the pane floats at (100,100) and
            // is 600 wide by 420 high.
            Autodesk.Revit.DB.Rectangle rect = new(100, 100, 700, 520);
            data.InitialState.SetFloatingRectangle(rect);
            // The pane is registered hidden and appears only when something shows it.
            data.VisibleByDefault = false;
        }
    }
}
