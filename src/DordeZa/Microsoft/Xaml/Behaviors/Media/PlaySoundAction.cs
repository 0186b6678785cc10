namespace DordeZa.Microsoft.Xaml.Behaviors.Media
{
    /// <summary>
    /// Made by the preloader so that the behaviours' assembly loads before the first window.
    /// </summary>
    public class PlaySoundAction
    {
    }
}
