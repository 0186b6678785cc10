/*
 * Keeps a list of pairs that link an inserted Revit element to a related element, and can remove
 * the first pair whose inserted element matches by UniqueId.
 */
using System.Collections.Generic;

namespace DordeZa.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        public List<InsertedElementDataItem> Items;
        public InsertedElementData()
        {
            Items = new List<InsertedElementDataItem>();
        }

        public InsertedElementDataItem AddItem(
            Autodesk.Revit.DB.Element RelatedElement, 
            Autodesk.Revit.DB.Element InsertedElement)
        {
            InsertedElementDataItem item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            AddItem(item);
            return item;
        }

        public void AddItem(InsertedElementDataItem item)
        {
            // Items is a public field and may have been set to null, so it is recreated before
            // adding.
            if (Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);
        }

        public void Delete(Autodesk.Revit.DB.Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem i in Items)
                {
                    // Matching on UniqueId means a different Element object for the same model
                    // element still matches.
                    if (i.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(i);
                        // Returning right after Remove stops the foreach before it moves on over
                        // the changed list, and leaves any later duplicates in place.
                        return;
                    }
                }
            }
        }
    }
}
