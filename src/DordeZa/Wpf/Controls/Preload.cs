namespace DordeZa.Wpf.Controls
{
    /// <summary>
    /// Made by the preloader so that this part loads before the first window.
    /// </summary>
    public class Preload
    {
    }
}
