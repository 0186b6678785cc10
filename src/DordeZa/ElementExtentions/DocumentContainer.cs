using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DordeZa.ElementExtentions
{
    /// <summary>
    /// The application and its active document as a command finds them when it starts, with the
    /// two options the caller gives for the elements it works on.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIApplication uiApplication, bool includeLinkedDocuments, bool activeDocumentOnly)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument?.Document;
            IncludeLinkedDocuments = includeLinkedDocuments;
            ActiveDocumentOnly = activeDocumentOnly;
        }

        public UIApplication UIApplication { get; }
        public UIDocument UIDocument { get; }
        public Document Document { get; }
        public bool IncludeLinkedDocuments { get; }
        public bool ActiveDocumentOnly { get; }
    }
}
