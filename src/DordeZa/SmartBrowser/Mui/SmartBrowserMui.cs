using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ac.Mui;

namespace DordeZa.SmartBrowser.Mui
{
  /// <summary>
  /// Provides a tiny helper layer above <c>Ac.Mui</c> for the
  /// SmartBrowser projects.
  /// </summary>
  public static class SmartBrowserMui
  {
    /// <summary>
    /// Gets a message from the MUI language strings of this assembly.
    /// </summary>
    /// <param name="mlCode">
    /// Message language code.
    /// </param>
    /// <param name="defaultValue">
    /// Fallback text used if the message code cannot be resolved.
    /// </param>
    /// <returns>
    /// The translated message, or <paramref name="defaultValue" /> if the
    /// message could not be resolved.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string mlCode, string defaultValue = "")
    {
      // Reads strings of this helper assembly, not the caller's. NoInlining keeps it that way,
      // since inlining into another assembly's method would make GetExecutingAssembly return that
      // assembly.
      return Localization.GetString(
        Assembly.GetExecutingAssembly(),
        mlCode,
        defaultValue);
    }

    /// <summary>
    /// Gets a formatted string resource of the calling assembly and inserts
    /// the specified arguments.
    /// </summary>
    /// <param name="name">
    /// Name of the string resource.
    /// </param>
    /// <param name="arguments">
    /// Values used to format the string resource.
    /// </param>
    /// <returns>
    /// The formatted message.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string name, object[] arguments)
    {
      // Unlike the overload above, this reads the caller's resources. NoInlining keeps
      // GetCallingAssembly pointing at the direct caller rather than one frame further up.
      return Localization.GetString(
        Assembly.GetCallingAssembly(),
        name,
        arguments);
    }

    /// <summary>
    /// Updates the texts of a control and its child controls based on MUI
    /// resources.
    /// </summary>
    /// <param name="container">
    /// Form or container that should be localized.
    /// </param>
    public static void SetControlsText(Control container)
    {
      Localization.SetControlsText(container);
    }
  }
}
