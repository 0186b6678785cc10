using System;
using Autodesk.Revit.DB;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

public class WallReinforcementRepository : ConfigurationRepository<WallReinforcementConfiguration>
{
    private WallReinforcementRepository(Document doc)
        : base(GetFolder("Wall"), () => new WallReinforcementConfiguration { ConfigurationName = "Default", GUID = Guid.NewGuid().ToString() }, doc)
    {
    }

    public static WallReinforcementRepository GetRepository(Document doc) => new WallReinforcementRepository(doc);
}
