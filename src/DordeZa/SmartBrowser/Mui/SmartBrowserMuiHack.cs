/*
 * Declares a class with no state and only an empty parameterless constructor.
 */
namespace DordeZa.SmartBrowser.Mui
{
  public class SmartBrowserMuiHack
  {
    public SmartBrowserMuiHack()
    {
    }
  }
}
