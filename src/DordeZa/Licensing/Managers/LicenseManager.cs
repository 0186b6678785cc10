using System;
using DordeZa.LicenseServer;

namespace DordeZa.Licensing.Managers
{
    public static class LicenseManager
    {
        /// <summary>
        /// Asks the licence server for the product's licence for the current user.
        /// </summary>
        public static LicenseAnswer RequestLicense(string productCode) =>
            LicenseService.Request(productCode, Environment.UserName);
    }
}
