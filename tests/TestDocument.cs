using Autodesk.Revit.DB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordeZa.Tests
{
    /// <summary>
    /// A new stand-in document with an open transaction, as the commands run in one.
    /// </summary>
    internal static class TestDocument
    {
        public static Document Open(out Transaction transaction)
        {
            var document = new Document();
            transaction = new Transaction(document, "test");
            transaction.Start();
            return document;
        }
    }
}
