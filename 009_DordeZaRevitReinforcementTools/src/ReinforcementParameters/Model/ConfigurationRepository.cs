using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DordeZa.CommonControls.UI.RepositoriesUI.RepositoryPath.View;
using Autodesk.Revit.DB;
using DordeZa.Repository.Configuration;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Utilities.AppDomainUtils;
using DordeZa.Utilities.SerializationUtils;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model;

/// <summary>
/// Configurations kept as one XML file each in a folder, with the one in use remembered in the
/// folder too. A folder without configurations gets the default one.
/// </summary>
public class ConfigurationRepository<T> where T : ConfigurationNameAndGuid
{
    private const string CurrentFileName = "current.txt";

    /// <summary>
    /// The configurations of the folder, their Revit types taken from the document.
    /// </summary>
    protected ConfigurationRepository(string folder, Func<T> createDefault, Document document)
    {
        Folder = folder;
        Directory.CreateDirectory(folder);
        Configurations = Directory.GetFiles(folder, "*.xml")
            .Select(f => Serializer.DeserializeXml(typeof(T), f, false, false) as T)
            .Where(c => c != null && c.GUID != null)
            .OrderBy(c => c.ConfigurationName)
            .ToList();
        if (Configurations.Count == 0)
            Save(createDefault());
        foreach (var configuration in Configurations)
            ConfigurationUtilities.CovertFromOldConfig(configuration, true, document);
        var currentPath = Path.Combine(folder, CurrentFileName);
        var currentGuid = File.Exists(currentPath) ? File.ReadAllText(currentPath).Trim() : null;
        CurrentConfiguration = Configurations.FirstOrDefault(c => c.GUID == currentGuid) ?? Configurations[0];
    }

    public string Folder { get; }
    public List<T> Configurations { get; }
    public T CurrentConfiguration { get; private set; }

    /// <summary>
    /// The folder of one kind of configuration: under the repository folder the user set with
    /// Configure Paths, else under the user's application data, in the set of CONF_PREFIX.
    /// </summary>
    public static string GetFolder(string kind)
    {
        var root = ConfigAppDomain.ReadConfig(ConfigurePathsShower.RepositoryPathKey);
        if (string.IsNullOrWhiteSpace(root))
            root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DordeZa", "WallReinforcement");
        return Path.Combine(root, GLOBAL_PARAMETERS.CONF_PREFIX, kind);
    }

    public T GetByName(string name) => Configurations.FirstOrDefault(c => c.ConfigurationName == name);

    public void Save(T configuration)
    {
        Serializer.SerializeXml(configuration, Path.Combine(Folder, configuration.GUID + ".xml"));
        if (!Configurations.Contains(configuration))
            Configurations.Add(configuration);
    }

    public void Delete(T configuration)
    {
        File.Delete(Path.Combine(Folder, configuration.GUID + ".xml"));
        Configurations.Remove(configuration);
        if (CurrentConfiguration == configuration && Configurations.Count > 0)
            SetCurrent(Configurations[0]);
    }

    public void SetCurrent(T configuration)
    {
        CurrentConfiguration = configuration;
        File.WriteAllText(Path.Combine(Folder, CurrentFileName), configuration.GUID);
    }
}
