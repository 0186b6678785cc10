/*
 * Gathers every wall bar group under one root object that is saved to and loaded from an XML file
 * through the shared Serializer helper.
 */
using DordeZa.Repository.Configuration;
using DordeZa.Utilities.SerializationUtils;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    /// <summary>
    /// Root of the saved file. Name and GUID come from the base class, and the bar groups come
    /// from the properties below.
    /// </summary>
    public class WallReinforcementConfiguration : ConfigurationNameAndGuid
    {
        /// <summary>
        /// Each group is created here, so a new configuration saves a full set of defaults even
        /// when nothing has been edited.
        /// </summary>
        public WallDiagonalReinforcementConfiguration WallDiagonalBars { get; set; } = new WallDiagonalReinforcementConfiguration();
        public WallStraightReinforcementConfiguration WallStraightBars { get; set; } = new WallStraightReinforcementConfiguration();
        public WallUStirrupReinforcementConfiguration WallUStirrups { get; set; } = new WallUStirrupReinforcementConfiguration();
        public WallCommonSettings CommonSettings { get; set; } = new WallCommonSettings();
        public WallMainBarsConfiguration WallMainBars { get; set; } = new WallMainBarsConfiguration();
        public WallConnectionsConfiguration WallConnections { get; set; } = new WallConnectionsConfiguration();
        public WallAdditionalBarsConfiguration WallAdditionalBars { get; set; } = new WallAdditionalBarsConfiguration();
        public WallFabricSheetsConfiguration WallFabricSheets { get; set; } = new WallFabricSheetsConfiguration();


        /// <summary>
        /// Writes this whole object, with all its groups, to the given path.
        /// </summary>
        public void SaveOpeningReinforcementConfiguration(string fullPath)
        {
            Serializer.SerializeXml(this, fullPath);
        }

        /// <summary>
        /// The as cast returns null, instead of throwing, when the deserialized value is not this
        /// type.
        /// </summary>
        public static WallReinforcementConfiguration GetConfig(string fullPath)
        {

            return Serializer.DeserializeXml(typeof(WallReinforcementConfiguration), fullPath, false, false) as WallReinforcementConfiguration;
        }
    }
}
