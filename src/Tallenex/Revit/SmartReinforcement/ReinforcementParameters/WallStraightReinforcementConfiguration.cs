/*
 * Holds straight bar settings as nested objects for openings, doors, windows, the wall perimeter
 * and an additional perimeter set, each created with defaults on construction. The opening-type
 * groups split further into one settings object per side, each with rebar, length and cover parts.
 * Revit bar and hook types are kept out of the XML.
 */
using Autodesk.Revit.DB.Structure;
using System.Xml.Serialization;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    public class WallStraightReinforcementConfiguration
    {
        /// <summary>
        /// Every group except the additional bars is on by default, and the additional bars are
        /// off.
        /// </summary>
        public bool CreateOpeningsStraightBars { get; set; } = true;
        public bool CreatePerimeterStraightBars { get; set; } = true;
        public bool CreateDoorsStraightBars { get; set; } = true;
        public bool CreateWindowsStraightBars { get; set; } = true;
        public bool CreateAdditionalStraightBars { get; set; } = false;

        /// <summary>
        /// Opening, door and window settings share one type, but each is a separate instance.
        /// </summary>
        public OpeningStraightBarSettings OpeningStraightBarSettings { get; set; } = new OpeningStraightBarSettings();
        public PerimeterStraightBarSettings PerimeterStraightBarSettings { get; set; } = new PerimeterStraightBarSettings();
        /// <summary>
        /// Doors have no bottom side, so their bottom settings are not used.
        /// </summary>
        public OpeningStraightBarSettings DoorStraightBarSettings { get; set; } = new OpeningStraightBarSettings();
        public OpeningStraightBarSettings WindowStraightBarSettings { get; set; } = new OpeningStraightBarSettings();
        /// <summary>
        /// A second set of perimeter bars, further in by its own cover.
        /// </summary>
        public PerimeterStraightBarSettings AdditionalStraightBarSettings { get; set; } = new PerimeterStraightBarSettings();
    }

    public class OpeningStraightBarSettings
    {
        /// <summary>
        /// There is one settings object per side, each with its own defaults, so the sides can
        /// differ.
        /// </summary>
        public OneSideOpeningStraightBarSettings TopOpeningStraightBarSettings { get; set; } = new OneSideOpeningStraightBarSettings();
        public OneSideOpeningStraightBarSettings BottomOpeningStraightBarSettings { get; set; } = new OneSideOpeningStraightBarSettings();
        public OneSideOpeningStraightBarSettings LeftOpeningStraightBarSettings { get; set; } = new OneSideOpeningStraightBarSettings();
        public OneSideOpeningStraightBarSettings RightOpeningStraightBarSettings { get; set; } = new OneSideOpeningStraightBarSettings();
    }

    /// <summary>
    /// Has the same rebar, length and cover parts as PerimeterStraightBarSettings, under different
    /// property names.
    /// </summary>
    public class OneSideOpeningStraightBarSettings
    {
        public WallStraightBarRebarSettings OpeningStraightBarRebar { get; set; } = new WallStraightBarRebarSettings();
        public WallStraightBarLengthSettings OpeningStraightBarLength { get; set; } = new WallStraightBarLengthSettings();
        public WallStraightBarCoverSettings OpeningStraightBarCover { get; set; } = new WallStraightBarCoverSettings();
    }

    public class PerimeterStraightBarSettings
    {
        public WallStraightBarRebarSettings PerimeterStraightBarRebar { get; set; } = new WallStraightBarRebarSettings();
        public WallStraightBarLengthSettings PerimeterStraightBarLength { get; set; } = new WallStraightBarLengthSettings();
        public WallStraightBarCoverSettings PerimeterStraightBarCover { get; set; } = new WallStraightBarCoverSettings();
    }

    /// <summary>
    /// The style defaults to Standard and both hook orientations default to Left.
    /// </summary>
    public class WallStraightBarRebarSettings
    {
        public RebarStyle RebarStyleStraightBar { get; set; } = RebarStyle.Standard;
        /// <summary>
        /// XmlSerializer skips this property and it has no initializer, so it stays null after a
        /// load until code assigns it. The same holds for both hook types.
        /// </summary>
        [XmlIgnore]
        public RebarBarType RebarBarTypeStraightBar { get; set; }
        public RebarTerminationOrientation RebarStartHookOrientationStraightBar { get; set; } = RebarTerminationOrientation.Left;
        [XmlIgnore]
        public RebarHookType RebarStartHookTypeStraightBar { get; set; }
        public RebarTerminationOrientation RebarEndHookOrientationStraightBar { get; set; } = RebarTerminationOrientation.Left;
        [XmlIgnore]
        public RebarHookType RebarEndHookTypeStraightBar { get; set; }
    }

    public class WallStraightBarLengthSettings
    {
        /// <summary>
        /// The defaults are 500 for the anchorage length and 550 for the L-shaped bar length.
        /// </summary>
        public double LengthAnchorageStraightBar { get; set; } = 500;
        public double LengthLShapeBar { get; set; } = 550;
    }

    public class WallStraightBarCoverSettings
    {
        /// <summary>
        /// The defaults are 50 on the plane, 55 for each of the two from-plane covers, and 49 at
        /// the end cut.
        /// </summary>
        public double CoverOnPlaneStraightBar { get; set; } = 50;
        public double CoverFromPlane1StraightBar { get; set; } = 55;
        public double CoverFromPlane2StraightBar { get; set; } = 55;
        public double CoverEndCutStraightBar { get; set; } = 49;
    }
}
