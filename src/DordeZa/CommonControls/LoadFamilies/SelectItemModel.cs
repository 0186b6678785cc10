using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DordeZa.CommonControls.LoadFamilies
{
    /// <summary>
    /// Wraps one item with two load flags that are never both true; setting either flag true clears
    /// the other.
    /// </summary>
    public class SelectItemModel<T> : INotifyPropertyChanged
    {
        private T _item;

        private bool _isSelectedLoad;

        private bool _isSelectedWebLoad;

        public SelectItemModel()
        {
        }
        #region Properties

        public bool IsSelectedLoad
        {
            get { return _isSelectedLoad; }
            set
            {
                // Setting true clears the web flag; setting false leaves the web flag as it was.
                if (value)
                {
                    _isSelectedLoad = value;
                    _isSelectedWebLoad = false;
                }
                else
                {
                    _isSelectedLoad = value;
                }
                // Both names are raised because setting true here may also have cleared the web
                // flag.
                OnPropertyChanged();
                OnPropertyChanged("IsSelectedWebLoad");
            }

        }

        public bool IsSelectedWebLoad
        {
            get { return _isSelectedWebLoad; }
            set
            {
                if (value)
                {
                    _isSelectedLoad = false;
                    _isSelectedWebLoad = value;
                }
                else
                {

                    _isSelectedWebLoad = value;
                }
                OnPropertyChanged("IsSelectedLoad");
                OnPropertyChanged();
            }
        }


        public T Item
        {
            get { return _item; }
            set { _item = value; }
        }

        #endregion

        #region Private Helpers

        public SelectItemModel(T item, bool isSelectedLoad, bool isSelectedWebLoad)
        {
            // Order matters: if both arguments are true, the web flag set second wins and
            // IsSelectedLoad ends false.
            IsSelectedLoad = isSelectedLoad;
            IsSelectedWebLoad = isSelectedWebLoad;
            Item = item;
        }

        #endregion


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
