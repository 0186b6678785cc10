using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.ElementExtentions;
using DordeZa.Revit.ReinforcementTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator;

namespace DordeZa.Tests
{
    /// <summary>
    /// A stand-in project as a command finds it: a 20 ft wall with a door and a window, a second
    /// wall joined at its end, bar types, and the command's transaction open. The repository lives
    /// in an empty application-data folder.
    /// </summary>
    internal sealed class WallModel : IDisposable
    {
        private readonly TestConfig _config = TestConfig.Empty();
        public readonly Document Document = new Document();
        public readonly UIApplication UiApp;
        public readonly Wall Wall, Joined;
        public readonly FamilyInstance Door, Window;
        public Transaction Transaction;

        public WallModel()
        {
            UiApp = new UIApplication(new Application()) { ActiveUIDocument = new UIDocument(Document) };
            Transaction = new Transaction(Document, "model");
            Transaction.Start();
            RebarBarType.Create(Document).Name = "12";
            var level = Level.Create(Document, 0);
            var type = WallType.Create(Document, "Concrete 200", 200 / 304.8);
            Wall = Wall.Create(Document, Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), type.Id, level.Id, 10, 0, false, true);
            Joined = Wall.Create(Document, Line.CreateBound(new XYZ(20, 0, 0), new XYZ(20, 12, 0)), WallType.Create(Document, "Concrete 300", 300 / 304.8).Id, level.Id, 10, 0, false, true);
            Door = Insert(Wall, "Door", "OST_Doors", 3, 7, 5, 0);
            Window = Insert(Wall, "Window", "OST_Windows", 4, 4, 13, 3);
            Transaction.Commit();
            GlobalToolHelper.DocContainer = new DocumentContainer(UiApp, false, true);
            Begin();
        }

        /// <summary>A straight wall along X at y, in the open transaction.</summary>
        public Wall AddWall(double y, double length, double height) => Wall.Create(Document, Line.CreateBound(new XYZ(0, y, 0), new XYZ(length, y, 0)),
            Wall.WallType.Id, Wall.LevelId, height, 0, false, true);

        public FamilyInstance Insert(Wall wall, string name, string category, double width, double height, double at, double sill)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name + ".rfa");
            File.WriteAllText(path, $"Category={category}\nWidth={width}\nHeight={height}");
            Document.LoadFamily(path, out var family);
            var insert = Document.Create.NewFamilyInstance(new XYZ(at, 0, 0), (FamilySymbol)Document.GetElement(family.GetFamilySymbolIds().First()), wall, StructuralType.NonStructural);
            insert.get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM).Set(sill);
            return insert;
        }

        public WallReinforcementCreator Creator => new WallReinforcementCreator(UiApp);

        /// <summary>Commits the open transaction and starts the next, as one command ends and another begins.</summary>
        public void Next()
        {
            Transaction.Commit();
            Begin();
        }

        private void Begin()
        {
            Transaction = new Transaction(Document, "command");
            Transaction.Start();
        }

        public void Pick(params Element[] elements) => UiApp.ActiveUIDocument.Selection.Picks.Enqueue(elements.Select(e => new Reference(e)).ToList());

        public void PickFace(Wall wall, int face) =>
            UiApp.ActiveUIDocument.Selection.Picks.Enqueue(new[] { ((Solid)wall.get_Geometry(new Options()).First()).Faces.get_Item(face).Reference });

        public System.Collections.Generic.List<Element> Bars(Element host) => WallReinforcementCreator.ToolElements(Document, host.Id);

        public void Dispose() => _config.Dispose();
    }
}
