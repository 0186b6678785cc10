namespace DordeZa.Repository.Configuration
{
    /// <summary>
    /// What every stored configuration carries: the name the user gives it and its GUID.
    /// </summary>
    public class ConfigurationNameAndGuid
    {
        public string ConfigurationName { get; set; }
        public string GUID { get; set; }
    }
}
