using System;
using System.Windows;

namespace DordeZa.HelpWindow.ToolTipModlessWindow
{
    /// <summary>
    /// A window that keeps the help items shown beside it in place when it moves or resizes.
    /// </summary>
    public class HelpWindowBase : Window
    {
        protected void TreeConfigMainWindow_OnLocationChanged(object sender, EventArgs e)
        {
            PlaceHelpItems();
        }

        protected void TreeConfigMainWindow_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            PlaceHelpItems();
        }

        private void PlaceHelpItems()
        {
            foreach (Window owned in OwnedWindows)
            {
                owned.Left = Left + ActualWidth;
                owned.Top = Top;
            }
        }
    }

    public class HelpItem
    {
    }
}
