using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DordeZa.Common.ExtensionMethods
{
    public static class DataGridExtensions
    {
        /// <summary>
        /// Moves the selection to the next row, after the selected one and wrapping round, whose
        /// text starts with the letter or digit of the pressed key. A row's text is the value its
        /// first column shows.
        /// </summary>
        public static void SelectRowByKeyPress(this DataGrid grid, Key key)
        {
            var letter = KeyToChar(key);
            var items = grid.Items.Cast<object>().ToList();
            if (letter == null || items.Count == 0)
                return;
            var start = grid.SelectedIndex;
            for (int step = 1; step <= items.Count; step++)
            {
                var index = (start + step + items.Count) % items.Count;
                var text = RowText(grid, items[index]);
                if (text != null && text.StartsWith(letter.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    grid.SelectedIndex = index;
                    grid.ScrollIntoView(items[index]);
                    return;
                }
            }
        }

        private static char? KeyToChar(Key key)
        {
            if (key >= Key.A && key <= Key.Z)
                return (char)('A' + (key - Key.A));
            if (key >= Key.D0 && key <= Key.D9)
                return (char)('0' + (key - Key.D0));
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return (char)('0' + (key - Key.NumPad0));
            return null;
        }

        private static string RowText(DataGrid grid, object item)
        {
            var path = (grid.Columns.FirstOrDefault() as DataGridBoundColumn)?.Binding is Binding binding ? binding.Path?.Path : null;
            if (string.IsNullOrEmpty(path))
                return item?.ToString();
            return item?.GetType().GetProperty(path)?.GetValue(item)?.ToString();
        }
    }
}
