using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes;
using DordeZa.CommonControls.UI.TreeConfiguration.Views;
using DordeZa.Repository.Configuration;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model;

namespace DordeZa.Revit.ReinforcementTools.View;

/// <summary>
/// The configurator of one repository: the repository manager chooses, adds, copies and deletes
/// configurations, and the tree window edits the chosen one.
/// </summary>
internal static class ConfigurationsWindow
{
    static ConfigurationsWindow() =>
        TypeDescriptor.AddAttributes(typeof(RebarBarType), new TypeConverterAttribute(typeof(RebarBarTypeConverter)));

    /// <summary>
    /// With saveOnOk, OK saves the configurations and makes the chosen one current; with chooseOnly
    /// it only makes the chosen one current. Cancel puts every configuration back as it was.
    /// </summary>
    public static void Show<T>(UIApplication uiApp, string title, ConfigurationRepository<T> repository,
        bool saveOnOk, bool chooseOnly, Func<T, TreeWindowVM> createModel) where T : ConfigurationNameAndGuid, new()
    {
        var window = new TreeConfigMainWindow(createModel(repository.CurrentConfiguration)) { Title = title };
        var manager = window.RepositoryManager;
        Action restore = () => { };
        foreach (var configuration in repository.Configurations)
            restore += ConfigurationUtilities.Remember(configuration);
        void Refresh(T chosen)
        {
            manager.ConfigurationsComboBox.ItemsSource = null;
            manager.ConfigurationsComboBox.ItemsSource = repository.Configurations;
            manager.ConfigurationsComboBox.SelectedItem = chosen;
        }
        T Chosen() => manager.ConfigurationsComboBox.SelectedItem as T ?? repository.CurrentConfiguration;
        Refresh(repository.CurrentConfiguration);
        manager.Chosen += (_, _) => window.SetModel(createModel(Chosen()));
        manager.NewRequested += (_, _) =>
        {
            var created = new T { ConfigurationName = "New configuration", GUID = Guid.NewGuid().ToString() };
            ConfigurationUtilities.CovertFromOldConfig(created, false, uiApp.ActiveUIDocument.Document);
            repository.Save(created);
            restore += ConfigurationUtilities.Remember(created);
            Refresh(created);
        };
        manager.CopyRequested += (_, _) =>
        {
            var copy = Copy(Chosen(), uiApp);
            repository.Save(copy);
            restore += ConfigurationUtilities.Remember(copy);
            Refresh(copy);
        };
        manager.DeleteRequested += (_, _) =>
        {
            if (repository.Configurations.Count > 1)
                repository.Delete(Chosen());
            Refresh(repository.CurrentConfiguration);
        };
        if (window.ShowDialog() != true)
        {
            restore();
            return;
        }
        if (saveOnOk && !chooseOnly)
            foreach (var configuration in repository.Configurations)
                repository.Save(configuration);
        repository.SetCurrent(Chosen());
    }

    private static T Copy<T>(T configuration, UIApplication uiApp) where T : ConfigurationNameAndGuid
    {
        var serializer = new XmlSerializer(typeof(T));
        using var stream = new MemoryStream();
        serializer.Serialize(stream, configuration);
        stream.Position = 0;
        var copy = (T)serializer.Deserialize(stream);
        copy.ConfigurationName += " (copy)";
        copy.GUID = Guid.NewGuid().ToString();
        ConfigurationUtilities.CovertFromOldConfig(copy, false, uiApp.ActiveUIDocument.Document);
        return copy;
    }
}
