using System;

namespace DordeZa.Wpf.Extensions.Base
{
    /// <summary>
    /// A view model its window talks to: the window tells it when it has loaded, asks CanClose
    /// before closing, and closes when the model raises Close.
    /// </summary>
    public class ViewModelBase : BindableBase
    {
        /// <summary>
        /// Raised with the dialog result when the model wants its view closed.
        /// </summary>
        public event Action<bool> Close;

        public virtual void ViewLoaded()
        {
        }

        public virtual bool CanClose(object parameter)
        {
            return true;
        }

        public virtual void CloseView(bool dialogResult)
        {
            Close?.Invoke(dialogResult);
        }
    }

    public class ViewModelBaseWithUIValidation : ViewModelBase
    {
    }
}
