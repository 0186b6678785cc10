// Stand-in for the Revit API creation document (Document.Create).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document _document;
        internal Document(DB.Document document) { _document = document; }

        /// <summary>
        /// An instance of the symbol at the location, hosted by the element (a wall for doors and windows).
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType) =>
            new FamilyInstance(_document, location, symbol, host);
    }
}
