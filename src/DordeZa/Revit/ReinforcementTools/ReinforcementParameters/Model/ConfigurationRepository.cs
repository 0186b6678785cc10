using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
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

    private static readonly ConditionalWeakTable<Document, Dictionary<string, ConfigurationRepository<T>>> Kept =
        new ConditionalWeakTable<Document, Dictionary<string, ConfigurationRepository<T>>>();

    /// <summary>
    /// The configurations of the folder.
    /// </summary>
    protected ConfigurationRepository(string folder, Func<T> createDefault)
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
        var currentPath = Path.Combine(folder, CurrentFileName);
        var currentGuid = File.Exists(currentPath) ? File.ReadAllText(currentPath).Trim() : null;
        CurrentConfiguration = Configurations.FirstOrDefault(c => c.GUID == currentGuid) ?? Configurations[0];
    }

    /// <summary>
    /// The repository of the folder for the document, read once a session, so that the bar types
    /// chosen in it are kept; a bar type still empty is taken from the document.
    /// </summary>
    protected static TRepository Keep<TRepository>(Document document, string folder, Func<string, TRepository> read) where TRepository : ConfigurationRepository<T>
    {
        var byFolder = Kept.GetOrCreateValue(document);
        if (!byFolder.TryGetValue(folder, out var repository))
            byFolder[folder] = repository = read(folder);
        foreach (var configuration in repository.Configurations)
            ConfigurationUtilities.CovertFromOldConfig(configuration, true, document);
        return (TRepository)repository;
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
