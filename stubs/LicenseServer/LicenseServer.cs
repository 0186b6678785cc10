// Stand-in for the licence server: it grants nothing, so every request is refused.
namespace DordeZa.LicenseServer
{
    public class LicenseAnswer
    {
        public bool Granted { get; set; }
        public string Reason { get; set; }
    }

    public static class LicenseService
    {
        public static LicenseAnswer Request(string productCode, string user) =>
            new LicenseAnswer { Granted = false, Reason = "No licence for " + productCode + " is available for " + user + "." };
    }
}
