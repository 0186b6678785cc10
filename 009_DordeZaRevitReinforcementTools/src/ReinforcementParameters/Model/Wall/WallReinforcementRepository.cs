using System;
using Autodesk.Revit.DB;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

public class WallReinforcementRepository : ConfigurationRepository<WallReinforcementConfiguration>
{
    private WallReinforcementRepository(string folder)
        : base(folder, () => new WallReinforcementConfiguration { ConfigurationName = "Default", GUID = Guid.NewGuid().ToString() })
    {
    }

    /// <summary>
    /// The wall configurations, their Revit types taken from the document.
    /// </summary>
    public static WallReinforcementRepository GetRepository(Document doc)
    {
        var repository = new WallReinforcementRepository(GetFolder("Wall"));
        foreach (var configuration in repository.Configurations)
            ConfigurationUtilities.CovertFromOldConfig(configuration, true, doc);
        return repository;
    }
}
