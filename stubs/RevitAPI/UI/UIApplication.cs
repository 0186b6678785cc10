// Stand-in for the Revit UI application, document and selection. The user's part is played by
// the caller: picks are queued on Selection, and with none left a pick is cancelled as on Esc.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; } = "2025";
        public string LoginUserId { get; set; } = "";
        public Document NewProjectDocument(UnitSystem unitSystem) =>
            new Document { DisplayUnitSystem = unitSystem == UnitSystem.Imperial ? DisplayUnit.IMPERIAL : DisplayUnit.METRIC };
    }
}

namespace Autodesk.Revit.DB
{
    public enum UnitSystem { Metric, Imperial }
}

namespace Autodesk.Revit.UI
{

    public class UIApplication
    {
        public UIApplication(ApplicationServices.Application application) { Application = application; }

        public ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }
        public AddInId ActiveAddInId { get; set; } = new AddInId(new System.Guid("6C3A9E55-1B0D-4C1E-9E0A-5A1E2B3C4D5E"));
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection { Document = document };
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public View ActiveView { get => Document.ActiveView; set => Document.ActiveView = value; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element element);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly List<ElementId> _selected = new List<ElementId>();

        /// <summary>
        /// The user's picks, queued by the caller: each pick takes the next entry, and with none
        /// left it is cancelled as on Esc. Picks the filter does not allow are left out.
        /// </summary>
        public readonly Queue<IList<Reference>> Picks = new Queue<IList<Reference>>();

        internal Document Document { get; set; }

        public Reference PickObject(ObjectType objectType, string prompt = "") => PickObject(objectType, null, prompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter filter, string prompt = "") =>
            PickObjects(objectType, filter, prompt).FirstOrDefault() ?? throw new Exceptions.OperationCanceledException();

        public IList<Reference> PickObjects(ObjectType objectType, string prompt = "") => PickObjects(objectType, null, prompt);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter, string prompt = "")
        {
            if (Picks.Count == 0)
                throw new Exceptions.OperationCanceledException();
            return Picks.Dequeue().Where(r => filter == null || (filter.AllowElement(Document.GetElement(r)) && filter.AllowReference(r, null))).ToList();
        }

        public ICollection<ElementId> GetElementIds() => _selected.ToList();
        public void SetElementIds(ICollection<ElementId> ids)
        {
            _selected.Clear();
            _selected.AddRange(ids);
        }
    }
}
