/*
 * Declares rebar bar type settings: an owner, an optional DisplayModel selection, and a reset
 * flag.
 */
using DordeZa.Common.Model;
using DordeZa.Revit.ReinforcementTools.Enums;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters;

public interface IRebarBarType
{
    public OwnerProperty Owner { get; set; }
    public DisplayModel? RebarBarType { get; set; }
    public bool IsRebarReset { get; set; }
}
