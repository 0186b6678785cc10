/*
 * Declares a change-tracking contract with a HasChanges flag and an AcceptChanges operation.
 */
namespace DordeZa.Revit.ReinforcementTools.Forms.UI.Tracking;

public interface IChangeTracking
{
    bool HasChanges { get; }
    void AcceptChanges();
}
