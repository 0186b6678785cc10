using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>
    /// An input for whole numbers.
    /// </summary>
    public class IntegerUpDown : TextBox
    {
    }
}
