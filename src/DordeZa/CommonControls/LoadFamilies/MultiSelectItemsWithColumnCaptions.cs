using System.Collections.Generic;
using System.ComponentModel;
using DordeZa.Wpf.Extensions.Base;

namespace DordeZa.CommonControls.LoadFamilies
{
    public class MultiSelectItemsWithColumnCaptions<T> : BindableBase
    {
        /// <summary>
        /// Captions raise no change notice; a bound view sees only the values present when it reads
        /// them.
        /// </summary>
        public string SelectColumnCaption { get; set; }
        public string SelectWebColumnCaption { get; set; }
        public string DisplayColumnCaption { get; set; }

        private List<SelectItemModel<T>> _items = new List<SelectItemModel<T>>();
        public List<SelectItemModel<T>> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Only replacing the list notifies; adding or removing entries notifies nothing.
                _items = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public MultiSelectItemsWithColumnCaptions()
        {

        }
    }
}
