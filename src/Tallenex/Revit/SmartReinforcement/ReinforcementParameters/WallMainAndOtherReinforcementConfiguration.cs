namespace Tallenex.Revit.SmartReinforcement.ReinforcementParameters
{
    /// <summary>
    /// Settings that hold for all the wall's bars.
    /// </summary>
    public class WallCommonSettings
    {
        /// <summary>
        /// No bar is placed nearer to a wall face than this, whatever its own cover says.
        /// </summary>
        public double MinCover { get; set; } = 20;
    }

    /// <summary>
    /// The main bars: a grid of vertical and horizontal bars in each of the two layers.
    /// </summary>
    public class WallMainBarsConfiguration
    {
        public bool CreateExternalLayerMainBars { get; set; } = true;
        public bool CreateInternalLayerMainBars { get; set; } = true;

        public WallLayerMainBarSettings ExternalLayerMainBarSettings { get; set; } = new WallLayerMainBarSettings();
        public WallLayerMainBarSettings InternalLayerMainBarSettings { get; set; } = new WallLayerMainBarSettings();
    }

    public class WallLayerMainBarSettings
    {
        public WallMainBarDirectionSettings VerticalBarSettings { get; set; } = new WallMainBarDirectionSettings();
        public WallMainBarDirectionSettings HorizontalBarSettings { get; set; } = new WallMainBarDirectionSettings();
        /// <summary>
        /// From the layer's wall face to the outer bars of the layer.
        /// </summary>
        public double CoverOnPlaneMainBar { get; set; } = 40;
        /// <summary>
        /// From the wall's edges and the openings' sides to the ends of the bars.
        /// </summary>
        public double CoverFromEdgesMainBar { get; set; } = 50;
    }

    public class WallMainBarDirectionSettings
    {
        public WallStraightBarRebarSettings MainBarRebar { get; set; } = new WallStraightBarRebarSettings();
        public double SpacingMainBar { get; set; } = 200;
    }

    /// <summary>
    /// Bars that tie a wall to the wall it meets: L where two ends meet, T where an end meets the
    /// middle of another wall.
    /// </summary>
    public class WallConnectionsConfiguration
    {
        public bool CreateLConnectionBars { get; set; } = true;
        public bool CreateTConnectionBars { get; set; } = true;

        public LConnectionSettings LConnectionSettings { get; set; } = new LConnectionSettings();
        public TConnectionSettings TConnectionSettings { get; set; } = new TConnectionSettings();
    }

    /// <summary>
    /// Outer and inner corner bars, L-shaped and B (hairpin) shaped.
    /// </summary>
    public class LConnectionSettings
    {
        public WallConnectionBarSettings LOuter { get; set; } = new WallConnectionBarSettings();
        public WallConnectionBarSettings BOuter { get; set; } = new WallConnectionBarSettings();
        public WallConnectionBarSettings LInner { get; set; } = new WallConnectionBarSettings();
        public WallConnectionBarSettings BInner { get; set; } = new WallConnectionBarSettings();
    }

    public class TConnectionSettings
    {
        public WallConnectionBarSettings SideSettings { get; set; } = new WallConnectionBarSettings();
    }

    public class WallConnectionBarSettings
    {
        public bool CreateConnectionBars { get; set; } = true;
        public WallStraightBarRebarSettings ConnectionBarRebar { get; set; } = new WallStraightBarRebarSettings();
        public double LengthLegConnectionBar { get; set; } = 600;
        public double SpacingConnectionBar { get; set; } = 200;
        public double CoverConnectionBar { get; set; } = 50;
    }

    /// <summary>
    /// Horizontal bars in the middle of the wall, along its length, from its bottom up.
    /// </summary>
    public class WallAdditionalBarsConfiguration
    {
        public bool CreateAdditionalBars { get; set; } = false;
        public WallAdditionalBarSettings AdditionalBarSettings { get; set; } = new WallAdditionalBarSettings();
    }

    public class WallAdditionalBarSettings
    {
        public WallStraightBarRebarSettings AdditionalBarRebar { get; set; } = new WallStraightBarRebarSettings();
        public int NumberOfAdditionalBars { get; set; } = 2;
        public double OffsetAdditionalBar { get; set; } = 100;
        public double SpacingAdditionalBar { get; set; } = 200;
        public double CoverFromEdgesAdditionalBar { get; set; } = 50;
    }

    /// <summary>
    /// One fabric sheet on each face of the wall.
    /// </summary>
    public class WallFabricSheetsConfiguration
    {
        public bool CreateFabricSheets { get; set; } = false;
        public WallAreaFabricSheetSettings AreaFabricSheetSettings { get; set; } = new WallAreaFabricSheetSettings();
    }

    public class WallAreaFabricSheetSettings
    {
        public double CoverFabricSheet { get; set; } = 30;
    }
}
