namespace DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>
    /// One tab of a tree node: its header, the key of the view that edits it, and the data edited.
    /// </summary>
    public interface ITreeViewTabProvider
    {
        string Header { get; }
        string ViewKey { get; }
        object Data { get; set; }
    }
}
