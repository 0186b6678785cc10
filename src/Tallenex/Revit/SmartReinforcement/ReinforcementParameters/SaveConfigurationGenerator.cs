/*
 * Writes a configuration that holds only default values, a fixed name and a freshly generated GUID
 * to a fixed XML file path.
 */
namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    public class SaveConfigurationGenerator
    {
        public static void SaveConfigurationAsXml()
        {
            var repConf = new WallReinforcementConfiguration
            {
                ConfigurationName = "Wall reinforcement parameters",
                GUID = System.Guid.NewGuid().ToString(),
            };

            repConf.SaveOpeningReinforcementConfiguration(@"D:\test\wallReinfParam.xml");
        }
    }
}
