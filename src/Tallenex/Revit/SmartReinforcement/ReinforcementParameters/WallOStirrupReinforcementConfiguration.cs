/*
 * Describes O stirrup settings for the four sides of an opening, split into cover, rebar and
 * spacing/offset groups, which makes twelve settings objects. Unlike the diagonal and straight bar
 * settings, bar and hook types here are plain ints with no XmlIgnore, so they are written to XML
 * with everything else. Every numeric value defaults to zero.
 */
using Autodesk.Revit.DB.Structure;
using System.Xml.Serialization;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    /// <summary>
    /// Each side's settings sit in an explicit backing field that is created up front, so a getter
    /// returns a usable object unless a caller has assigned null.
    /// </summary>
    public class WallOStirrupReinforcementConfiguration
    {
        /// <summary>
        /// The cover, rebar and length fields all follow the same top, bottom, left, right order,
        /// with one instance per side and none shared between sides.
        /// </summary>
        private WallOStirrupCoverSettings _topOpeningOStirrupCover = new WallOStirrupCoverSettings();
        private WallOStirrupCoverSettings _bottomOpeningOStirrupCover = new WallOStirrupCoverSettings();
        private WallOStirrupCoverSettings _leftOpeningOStirrupCover = new WallOStirrupCoverSettings();
        private WallOStirrupCoverSettings _rightOpeningOStirrupCover = new WallOStirrupCoverSettings();

        private WallOStirrupRebarSettings _topOpeningOStirrupRebar = new WallOStirrupRebarSettings();
        private WallOStirrupRebarSettings _bottomOpeningOStirrupRebar = new WallOStirrupRebarSettings();
        private WallOStirrupRebarSettings _leftOpeningOStirrupRebar = new WallOStirrupRebarSettings();
        private WallOStirrupRebarSettings _rightOpeningOStirrupRebar = new WallOStirrupRebarSettings();

        private WallOStirrupLengthSettings _topOpeningOStirrupLength = new WallOStirrupLengthSettings();
        private WallOStirrupLengthSettings _bottomOpeningOStirrupLength = new WallOStirrupLengthSettings();
        private WallOStirrupLengthSettings _leftOpeningOStirrupLength = new WallOStirrupLengthSettings();
        private WallOStirrupLengthSettings _rightOpeningOStirrupLength = new WallOStirrupLengthSettings();

        /// <summary>
        /// A setter replaces the whole object for one side, and the other sides keep their own
        /// instances.
        /// </summary>
        public WallOStirrupCoverSettings TopOpeningOStirrupCover { get { return _topOpeningOStirrupCover; } set { _topOpeningOStirrupCover = value; } }
        public WallOStirrupCoverSettings BottomOpeningOStirrupCover { get { return _bottomOpeningOStirrupCover; } set { _bottomOpeningOStirrupCover = value; } }
        public WallOStirrupCoverSettings LeftOpeningOStirrupCover { get { return _leftOpeningOStirrupCover; } set { _leftOpeningOStirrupCover = value; } }
        public WallOStirrupCoverSettings RightOpeningOStirrupCover { get { return _rightOpeningOStirrupCover; } set { _rightOpeningOStirrupCover = value; } }


        public WallOStirrupRebarSettings TopOpeningOStirrupRebar { get { return _topOpeningOStirrupRebar; } set { _topOpeningOStirrupRebar = value; } }
        public WallOStirrupRebarSettings BottomOpeningOStirrupRebar { get { return _bottomOpeningOStirrupRebar; } set { _bottomOpeningOStirrupRebar = value; } }
        public WallOStirrupRebarSettings LeftOpeningOStirrupRebar { get { return _leftOpeningOStirrupRebar; } set { _leftOpeningOStirrupRebar = value; } }
        public WallOStirrupRebarSettings RightOpeningOStirrupRebar { get { return _rightOpeningOStirrupRebar; } set { _rightOpeningOStirrupRebar = value; } }


        public WallOStirrupLengthSettings TopOpeningOStirrupLength { get { return _topOpeningOStirrupLength; } set { _topOpeningOStirrupLength = value; } }
        public WallOStirrupLengthSettings BottomOpeningOStirrupLength { get { return _bottomOpeningOStirrupLength; } set { _bottomOpeningOStirrupLength = value; } }
        public WallOStirrupLengthSettings LeftOpeningOStirrupLength { get { return _leftOpeningOStirrupLength; } set { _leftOpeningOStirrupLength = value; } }
        public WallOStirrupLengthSettings RightOpeningOStirrupLength { get { return _rightOpeningOStirrupLength; } set { _rightOpeningOStirrupLength = value; } }
    }

    /// <summary>
    /// Only the style and the hook orientations have non-zero defaults, StirrupTie and Left.
    /// </summary>
    public class WallOStirrupRebarSettings
    {
        public RebarStyle RebarStyleOStirrup { get; set; } = RebarStyle.StirrupTie;
        /// <summary>
        /// Bar and hook types are stored as int values that default to 0, not as the Revit element
        /// objects used for diagonal and straight bars.
        /// </summary>
        public int RebarBarTypeOStirrup { get; set; }
        public RebarTerminationOrientation RebarStartHookOrientationOStirrup { get; set; } = RebarTerminationOrientation.Left;
        public int RebarStartHookTypeOStirrup { get; set; }
        public RebarTerminationOrientation RebarEndHookOrientationOStirrup { get; set; } = RebarTerminationOrientation.Left;
        public int RebarEndHookTypeOStirrup { get; set; }
    }

    /// <summary>
    /// Spacing and offset values for vertical and horizontal stirrups. All of them start at 0, and
    /// nothing in this class checks their range.
    /// </summary>
    public class WallOStirrupLengthSettings
    {
        public double SpacingForVerticalOStirrups { get; set; }
        public double SpacingForHorizontalOStirrups { get; set; }
        public double OffsetForVerticalOStirrups { get; set; }
        public double OffsetForHorizontalOStirrups { get; set; }
    }

    /// <summary>
    /// Six cover values: on plane, from edges, and two each for vertical and horizontal stirrups,
    /// all defaulting to 0.
    /// </summary>
    public class WallOStirrupCoverSettings
    {
        public double CoverOnPlaneOStirrup { get; set; }
        public double CoverFromEdgesOStirrup { get; set; }
        public double CoverFromPlaneVerticalOStirrup1 { get; set; }
        public double CoverFromPlaneVerticalOStirrup2 { get; set; }
        public double CoverFromPlaneHorizontalOStirrup1 { get; set; }
        public double CoverFromPlaneHorizontalOStirrup2 { get; set; }
    }
}
