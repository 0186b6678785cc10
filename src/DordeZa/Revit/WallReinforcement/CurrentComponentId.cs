/*
 * Holds the component identifier used by the package and component lookups.
 */
namespace DordeZa.Revit.WallReinforcement
{
    class CurrentComponentId
    { 
        public static string Id = "8A122F9A-58C0-4FD7-B2E0-7375BCCC3AFB";
    }
}
