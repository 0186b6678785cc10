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
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private readonly List<ElementId> _selected = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => _selected.ToList();
        public void SetElementIds(ICollection<ElementId> ids)
        {
            _selected.Clear();
            _selected.AddRange(ids);
        }
    }
}
