/*
 * Holds the shared names for this extension: the rule configuration file names and version, Revit
 * parameter names, rule parameter keys and values, and a few switches. Most members are
 * compile-time constants, but ShowAdditionalParameters, IsSmartHangers and SmartHangersRulesOrder
 * are static fields, so a change made to them at run time is seen by every caller in the process.
 */
using System.Collections.Generic;

namespace DordeZa.Revit.Extentions.VB
{


public class GlobalConstantsIE
    {

        ///<summary>RulesConfiguration file</summary>
        internal const string RulesConfigurationChangesVersion = "1.1";
        /// <summary>RulesConfiguration file</summary>
        internal const string RulesConfigurationFileName = "_RulesConfiguration.xml";
        /// <summary>RulesConfigurationChanges file</summary>
        internal const string RulesConfigurationChangesFileName = "_RulesConfigurationChanges.xml";

        internal const string ElementGroupingRoomNumber = "RoomNumber";
        internal const string RoomPowerParameterName = "Design Heating Load";
        internal const string ElementTypePowerParameterName = "Power";

        internal const string HostID = "HostID";

        internal const string BeamDetailType = "Beam Detail Type";
        internal const string H3 = "H3";
        internal const string ColumnDetailType = "Column Detail Type";

        internal const string DistanceTo_ParameterName = "Distance To";
        internal const string ConnectionRotation_ParameterName = "Connection Rotation";

        /// <summary>
        /// This is the class's only public member, and as a const its value is copied into other
        /// assemblies that use it, so they must be rebuilt when it changes.
        /// </summary>
        public const string ConnectionType_RuleParameterName = "ConnectionType";
        internal const string ConnectionType_V_RuleParameterName = "V";
        internal const string ConnectionType_H_RuleParameterName = "H";
        internal const string ConnectionDirection_RuleParameterName = "ConnectionDirection";

        internal const string Connect2Category_RuleParameterName = "Connect2Category";

        internal const string IntersectionCategory_RuleParameterName = "IntersectionCategory";
        internal const string IntersectionFamilyType_RuleParameterName = "IntersectionFamilyType";
        internal const string IntersectionMaxDistance_RuleParameterName = "IntersectionMaxDistance";

        

        /// <summary>
        /// These two switches are const, so unlike the static fields below they cannot change at
        /// run time.
        /// </summary>
        internal const bool AllowVerticalElementsInHorizontalFaceInsert = true;
        internal const bool AllowVerticalElementsInSplit = true;

        internal const string Rule_FieldName = "Rule";
        internal static bool ShowAdditionalParameters = true;


        /// <summary>
        /// The list below can be replaced or edited by any caller. It repeats five of the rule
        /// parameter names above as literals, so renaming one of those constants does not update
        /// it, and it leaves out IntersectionMaxDistance.
        /// </summary>
        internal static bool IsSmartHangers = false;

        /// <summary>
        /// Smart Hangers in Revit Hanger Design
        /// </summary>
        internal static List<string> SmartHangersRulesOrder = new List<string>
        {
             "LayoutRule",
             "LayoutRuleValue",
             "Justification",
             "SEExtension",
             "SEExtensionOption",
             "Offset",
             "ConnectionType",
             "ConnectionDirection",
             "Connect2Category",
             "IntersectionCategory",
             "IntersectionFamilyType"
        };
    }
}
