namespace DordeZa.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// Made by the preloader so that the tree list view's assembly loads before the first window.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}
