/*
 * Holds the diagonal bar settings as a tree of plain objects that can be written to and read from
 * XML. Each level creates its children in its initializers, so a new tree is complete with
 * defaults. Revit bar and hook types are left out of the XML and have to be assigned in code after
 * loading.
 */
using Autodesk.Revit.DB.Structure;
using System.Xml.Serialization;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    /// <summary>
    /// Diagonal bar settings for openings and for the wall perimeter. Each flag switches its group
    /// on or off independently of the others.
    /// </summary>
    public class WallDiagonalReinforcementConfiguration
    {
        /// <summary>
        /// All four groups are on by default.
        /// </summary>
        public bool CreateOpeningsDiagonalBars { get; set; } = true;
        public bool CreatePerimeterDiagonalBars { get; set; } = true;
        public bool CreateDoorsDiagonalBars { get; set; } = true;
        public bool CreateWindowsDiagonalBars { get; set; } = true;

        public OpeningDiagonalBarSettings OpeningDiagonalBarSettings { get; set; } = new OpeningDiagonalBarSettings();
        public PerimeterDiagonalBarSettings PerimeterDiagonalBarSettings { get; set; } = new PerimeterDiagonalBarSettings();
        /// <summary>
        /// Doors and windows reuse the opening settings type, but each gets its own instance, so
        /// editing one does not change the other.
        /// </summary>
        public OpeningDiagonalBarSettings DoorDiagonalBarSettings { get; set; } = new OpeningDiagonalBarSettings();
        public OpeningDiagonalBarSettings WindowDiagonalBarSettings { get; set; } = new OpeningDiagonalBarSettings();
    }

    public class OpeningDiagonalBarSettings
    {
        public WallDiagonalBarRebarSettings OpeningDiagonalBarRebar { get; set; } = new WallDiagonalBarRebarSettings();
        public WallDiagonalBarLengthSettings OpeningDiagonalBarLength { get; set; } = new WallDiagonalBarLengthSettings();
        public WallDiagonalBarCoverSettings OpeningDiagonalBarCover { get; set; } = new WallDiagonalBarCoverSettings();
    }

    public class PerimeterDiagonalBarSettings
    {
        public WallDiagonalBarRebarSettings PerimeterDiagonalBarRebar { get; set; } = new WallDiagonalBarRebarSettings();
        public WallDiagonalBarLengthSettings PerimeterDiagonalBarLength { get; set; } = new WallDiagonalBarLengthSettings();
        public WallDiagonalBarCoverSettings PerimeterDiagonalBarCover { get; set; } = new WallDiagonalBarCoverSettings();
    }

    public class WallDiagonalBarRebarSettings
    {
        public RebarStyle RebarStyleDiagonalBar { get; set; } = RebarStyle.Standard;
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing or reading this Revit element. It has no
        /// initializer, so it stays null until code sets it.
        /// </summary>
        [XmlIgnore]
        public RebarBarType RebarBarTypeDiagonalBar { get; set; }
        public RebarTerminationOrientation RebarStartHookOrientationDiagonalBar { get; set; } = RebarTerminationOrientation.Left;
        [XmlIgnore]
        public RebarHookType RebarStartHookTypeDiagonalBar { get; set; }
        public RebarTerminationOrientation RebarEndHookOrientationDiagonalBar { get; set; } = RebarTerminationOrientation.Left;
        [XmlIgnore]
        public RebarHookType RebarEndHookTypeDiagonalBar { get; set; }
    }

    public class WallDiagonalBarLengthSettings
    {
        /// <summary>
        /// The default bar length is 1400. The value is stored as given, with no conversion in this
        /// class.
        /// </summary>
        public double LengthDiagonalBar { get; set; } = 1400;
    }

    public class WallDiagonalBarCoverSettings
    {
        /// <summary>
        /// The defaults are 55 for cover on the plane and 60 for cover from the edges.
        /// </summary>
        public double CoverOnPlaneDiagonalBar { get; set; } = 55;
        public double CoverFromEdgesDiagonalBar { get; set; } = 60;
    }
}
