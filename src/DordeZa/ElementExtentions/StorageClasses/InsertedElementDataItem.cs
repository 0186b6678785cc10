namespace DordeZa.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One pair: the element that was inserted and the element it was inserted for.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Autodesk.Revit.DB.Element RelatedElement;
        public Autodesk.Revit.DB.Element InsertedElement;
    }
}
