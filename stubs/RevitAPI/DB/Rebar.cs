// Stand-in for the Revit reinforcement elements: rebar made from curves and fabric sheets, with
// their view settings. No shapes are matched; a bar keeps the curves it was made from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public enum RebarHookOrientation { Right = -1, Left = 1 }
    public enum MultiplanarOption { IncludeOnlyPlanarCurves, IncludeAllMultiplanarCurves }

    public class Rebar : Element
    {
        private readonly List<Curve> _curves;
        private readonly ElementId _hostId;
        private readonly HashSet<ElementId> _solidIn = new HashSet<ElementId>();
        private readonly HashSet<ElementId> _unobscuredIn = new HashSet<ElementId>();

        private Rebar(Document document, Element host, RebarBarType barType, RebarStyle style, XYZ normal, IList<Curve> curves) : base(document)
        {
            _hostId = host.Id;
            _curves = curves.ToList();
            BarType = barType;
            Style = style;
            Normal = normal;
            Category = new Category(BuiltInCategory.OST_Rebar, "Structural Rebar");
        }

        public RebarStyle Style { get; }
        public XYZ Normal { get; }
        internal RebarBarType BarType { get; }

        public static Rebar CreateFromCurves(Document document, RebarStyle style, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            Element host, XYZ norm, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient,
            bool useExistingShapeIfPossible, bool createNewShape)
        {
            if (barType == null || host == null || norm == null || curves == null)
                throw new ArgumentNullException(barType == null ? nameof(barType) : host == null ? nameof(host) : curves == null ? nameof(curves) : nameof(norm));
            if (curves.Count == 0)
                throw new Exceptions.ArgumentException("The curves do not form a rebar.");
            for (int i = 1; i < curves.Count; i++)
                if (!curves[i - 1].GetEndPoint(1).IsAlmostEqualTo(curves[i].GetEndPoint(0), 1e-6))
                    throw new Exceptions.ArgumentException("The curves are not connected.");
            return new Rebar(document, host, barType, style, norm, curves);
        }

        public ElementId GetHostId() => _hostId;
        public ElementId GetTypeId() => BarType.Id;

        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            MultiplanarOption multiplanarOption, int barPositionIndex) => _curves.ToList();

        public void SetSolidInView(View3D view, bool solid) { if (solid) _solidIn.Add(view.Id); else _solidIn.Remove(view.Id); Changed(); }
        public bool IsSolidInView(View3D view) => _solidIn.Contains(view.Id);
        public void SetUnobscuredInView(View view, bool unobscured) { if (unobscured) _unobscuredIn.Add(view.Id); else _unobscuredIn.Remove(view.Id); Changed(); }
        public bool IsUnobscuredInView(View view) => _unobscuredIn.Contains(view.Id);
    }

    public class FabricSheetType : ElementType
    {
        private FabricSheetType(Document document) : base(document) { Name = "Fabric Sheet"; }
        public static ElementId CreateDefaultFabricSheetType(Document document) => new FabricSheetType(document).Id;
    }

    public class FabricSheet : Element
    {
        private readonly ElementId _hostId;

        private FabricSheet(Document document, Element host, ElementId typeId) : base(document)
        {
            _hostId = host.Id;
            TypeId = typeId;
            Category = new Category(BuiltInCategory.OST_Rebar, "Structural Fabric Reinforcement");
        }

        public ElementId TypeId { get; }
        public Transform Transform { get; private set; } = Transform.Identity;

        public static FabricSheet Create(Document document, Element concreteHostElement, ElementId fabricSheetTypeId)
        {
            if (!(document.GetElement(fabricSheetTypeId) is FabricSheetType))
                throw new Exceptions.ArgumentException("The fabric sheet type is not valid.");
            return new FabricSheet(document, concreteHostElement, fabricSheetTypeId);
        }

        public ElementId GetHostId() => _hostId;

        public void PlaceInHost(Element hostElement, Transform transform)
        {
            Transform = transform;
            Changed();
        }
    }
}
