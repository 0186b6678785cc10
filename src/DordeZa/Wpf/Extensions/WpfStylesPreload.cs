namespace DordeZa.Wpf.Extensions
{
    /// <summary>
    /// Made by the preloader so that this assembly loads before the first window.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
