using DordeZa.Wpf.Extensions.Base;

namespace DordeZa.BimTreeCore.Models
{
    /// <summary>
    /// The model behind the BIM representer window.
    /// </summary>
    public class BimRepresenterModel : ViewModelBaseWithUIValidation
    {
    }
}
