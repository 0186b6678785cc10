/*
 * Holds the state of one framing dimension measurement: the line it measures along, the references
 * it dimensions, keyed duplicate references, a direction and a category. It also moves the line to
 * a new point and checks for the sloped category.
 */
using DordeZa.Geometry.Extensions;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }
        public bool FlipDimension { get; set; }
        public virtual Line MeasureLine { get; set; }
        public virtual ReferenceArray References { get; set; }
        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }
        public virtual XYZ Direction { get; set; }
        public DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure.Enums.MeasurementCategory MeasurementCategoryType { get; set; }
        public string Tag {  get; set; }
        public MeasurementBase()
        {
            // Collections start empty and Direction starts as a zero vector, so callers can add
            // references right after construction.
            Initialize();
        }

        private void Initialize()
        {
            References = [];
            DuplicateReferences = [];
            Direction = XYZ.Zero;
        }

        public virtual void MoveTo(XYZ point)
        {
            // The base class never sets MeasureLine, so it must be assigned before calling; the
            // line from the extension is stored back.
            MeasureLine = MeasureLine.MoveTo(point);
        }

        public bool IsSlopedStrFraming()
        {
            return MeasurementCategoryType == Enums.MeasurementCategory.Sloped;
        }
    }
}
