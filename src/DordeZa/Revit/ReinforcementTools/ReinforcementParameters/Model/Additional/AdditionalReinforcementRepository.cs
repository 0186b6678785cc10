using System;
using Autodesk.Revit.DB;
using DordeZa.Repository.Configuration;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;

/// <summary>
/// A face-rebar configuration: the bars placed on a face, between two faces, or from a face into
/// its solid.
/// </summary>
public class AdditionalReinforcementConfiguration : ConfigurationNameAndGuid
{
    public WallStraightBarRebarSettings FaceBarRebar { get; set; } = new WallStraightBarRebarSettings();
    public double SpacingFaceBar { get; set; } = 200;
    public double CoverFaceBar { get; set; } = 30;
    /// <summary>
    /// How far bars made from a face reach into the solid.
    /// </summary>
    public double LengthFromFaceBar { get; set; } = 500;
}

public class AdditionalReinforcementRepository : ConfigurationRepository<AdditionalReinforcementConfiguration>
{
    private AdditionalReinforcementRepository(string folder)
        : base(folder, () => new AdditionalReinforcementConfiguration { ConfigurationName = "Default", GUID = Guid.NewGuid().ToString() })
    {
    }

    public static AdditionalReinforcementRepository GetRepository(Document doc) => Keep(doc, GetFolder("Additional"), folder => new AdditionalReinforcementRepository(folder));
}
