namespace DordeZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    /// <summary>
    /// A smart-detail rule: how far from the host's line an element may lie and still count as
    /// intersecting it.
    /// </summary>
    public class SDRule
    {
        public double IntersectionMaxDistance { get; set; }
    }
}
