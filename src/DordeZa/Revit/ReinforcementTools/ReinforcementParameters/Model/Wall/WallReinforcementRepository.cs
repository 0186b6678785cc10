using System;
using Autodesk.Revit.DB;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

public class WallReinforcementRepository : ConfigurationRepository<WallReinforcementConfiguration>
{
    private WallReinforcementRepository(string folder)
        : base(folder, () => new WallReinforcementConfiguration { ConfigurationName = "Default", GUID = Guid.NewGuid().ToString() })
    {
    }

    public static WallReinforcementRepository GetRepository(Document doc) => Keep(doc, GetFolder("Wall"), folder => new WallReinforcementRepository(folder));
}
