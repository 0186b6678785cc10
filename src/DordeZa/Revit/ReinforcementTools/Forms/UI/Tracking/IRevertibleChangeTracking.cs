/*
 * Extends the change-tracking contract with RejectChanges, a discard operation alongside
 * AcceptChanges.
 */
namespace DordeZa.Revit.ReinforcementTools.Forms.UI.Tracking;

public interface IRevertibleChangeTracking : IChangeTracking
{
    void RejectChanges();
}
