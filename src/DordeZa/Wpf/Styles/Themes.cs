namespace DordeZa.Wpf.Styles;

/// <summary>
/// A set of the suite's WPF resources: the common one, or one per theme.
/// </summary>
public interface IThemeResources
{
}

public enum ThemeType
{
    Light,
    Dark
}

public class CommonTheme : IThemeResources
{
}

public class LightTheme : IThemeResources
{
}

public class DarkTheme : IThemeResources
{
}

/// <summary>
/// Made by the preloader so that this assembly loads before the first window.
/// </summary>
public class WpfStylesPreload
{
}
