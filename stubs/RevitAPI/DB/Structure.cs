// Stand-in for the Revit API reinforcement types (Autodesk.Revit.DB.Structure).
namespace Autodesk.Revit.DB.Structure
{
    public enum RebarStyle { Standard, StirrupTie }

    public enum RebarTerminationOrientation { Left, Right }

    public class RebarBarType : ElementType
    {
        private RebarBarType(Document document) : base(document) { }

        public double BarNominalDiameter { get; set; }

        public static RebarBarType Create(Document document) => new RebarBarType(document) { BarNominalDiameter = 0.01 };
    }

    public class RebarHookType : ElementType
    {
        private RebarHookType(Document document, double angle, double multiplier) : base(document)
        {
            HookAngle = angle;
            StraightLineMultiplier = multiplier;
        }

        public double HookAngle { get; }
        public double StraightLineMultiplier { get; set; }

        public static RebarHookType Create(Document document, double angle, double multiplier) =>
            new RebarHookType(document, angle, multiplier);
    }
}
