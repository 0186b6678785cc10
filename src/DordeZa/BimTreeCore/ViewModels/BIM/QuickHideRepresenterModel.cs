using DordeZa.Wpf.Extensions.Base;

namespace DordeZa.BimTreeCore.ViewModels.BIM
{
    /// <summary>
    /// The model behind the quick-hide pane. Without a parent view it is loaded as soon as the pane
    /// gets it.
    /// </summary>
    public class QuickHideRepresenterModel : ViewModelBaseWithUIValidation
    {
        public object ParentView { get; set; }
    }
}
