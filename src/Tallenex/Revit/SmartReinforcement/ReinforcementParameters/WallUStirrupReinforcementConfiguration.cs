/*
 * Holds the U-stirrup part of the saved wall reinforcement settings as a tree of plain objects
 * with defaults. The root carries four on/off flags and four groups. Opening groups split into
 * top, bottom, left and right, and perimeter groups into vertical and horizontal. Every leaf holds
 * one rebar set, one length set and one cover set. Every property initializer builds a fresh
 * instance, so no two branches share an object. Values loaded from XML replace the defaults, while
 * the Revit type references stay empty until assigned.
 */
using Autodesk.Revit.DB.Structure;
using System.Xml.Serialization;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    /// <summary>
    /// U-stirrup settings. Stirrups for openings and for the perimeter can be switched on and off
    /// independently.
    /// </summary>
    public class WallUStirrupReinforcementConfiguration
    {
        public bool CreateOpeningsUStirrups { get; set; } = true;
        public bool CreatePerimeterUStirrups { get; set; } = true;
        public bool CreateDoorsUStirrups { get; set; } = true;
        public bool CreateWindowsUStirrups { get; set; } = true;

        /// <summary>
        /// Doors and windows reuse the opening type but get their own instances, so they start with
        /// identical defaults and can then be edited separately.
        /// </summary>
        public OpeningUStirrupSettings OpeningUStirrupSettings { get; set; } = new OpeningUStirrupSettings();
        public PerimeterUStirrupSettings PerimeterUStirrupSettings { get; set; } = new PerimeterUStirrupSettings();
        public OpeningUStirrupSettings DoorUStirrupSettings { get; set; } = new OpeningUStirrupSettings();
        public OpeningUStirrupSettings WindowUStirrupSettings { get; set; } = new OpeningUStirrupSettings();
    }

    public class OpeningUStirrupSettings
    {
        /// <summary>
        /// Four separate side instances mean that changing the bottom stirrups of one opening group
        /// leaves its top, left and right sides as they were.
        /// </summary>
        public OneSideUStirrupSettings TopOpeningUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings BottomOpeningUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings LeftOpeningUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings RightOpeningUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
    }

    public class OneSideUStirrupSettings
    {
        public WallUStirrupRebarSettings UStirrupRebar { get; set; } = new WallUStirrupRebarSettings();
        public WallUStirrupLengthSettings UStirrupLength { get; set; } = new WallUStirrupLengthSettings();
        public WallUStirrupCoverSettings UStirrupCover { get; set; } = new WallUStirrupCoverSettings();
    }

    /// <summary>
    /// Perimeter stirrups are split by direction, vertical and horizontal, rather than by side as
    /// opening stirrups are.
    /// </summary>
    public class PerimeterUStirrupSettings
    {
        public OneSideUStirrupSettings VerticalPerimeterUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings HorizontalPerimeterUStirrupSettings { get; set; } = new OneSideUStirrupSettings();
    }

    /// <summary>
    /// The Revit type properties are XmlIgnore and are null after loading. Hook orientation
    /// defaults to Right here, while straight and diagonal bars default to Left.
    /// </summary>
    public class WallUStirrupRebarSettings
    {
        /// <summary>
        /// Stirrups default to the StirrupTie style, while straight and diagonal bars default to
        /// Standard.
        /// </summary>
        public RebarStyle RebarStyleUStirrup { get; set; } = RebarStyle.StirrupTie;
        [XmlIgnore]
        public RebarBarType RebarBarTypeUStirrup { get; set; }
        public RebarTerminationOrientation RebarStartHookOrientationUStirrup { get; set; } = RebarTerminationOrientation.Right;
        [XmlIgnore]
        public RebarHookType RebarStartHookTypeUStirrup { get; set; }
        public RebarTerminationOrientation RebarEndHookOrientationUStirrup { get; set; } = RebarTerminationOrientation.Right;
        [XmlIgnore]
        public RebarHookType RebarEndHookTypeUStirrup { get; set; }
    }

    public class WallUStirrupLengthSettings
    {
        /// <summary>
        /// No range is enforced here, so zero or negative values from a file pass through, and a
        /// default only survives when its element is missing from the loaded XML.
        /// </summary>
        public double LengthASegmentUStirrup { get; set; } = 510;
        public double SpacingForUStirrups { get; set; } = 200;
        public double OffsetForUStirrups { get; set; } = 70;
    }

    public class WallUStirrupCoverSettings
    {
        /// <summary>
        /// The two plane covers are separate so each face can differ, though both default to 35.
        /// </summary>
        public double CoverOnPlaneUStirrup { get; set; } = 35;
        public double CoverFromEdgesUStirrup { get; set; } = 34;
        public double CoverFromPlaneUStirrup1 { get; set; } = 35;
        public double CoverFromPlaneUStirrup2 { get; set; } = 35;
    }
}
