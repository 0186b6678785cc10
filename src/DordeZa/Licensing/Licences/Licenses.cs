using DordeZa.Licensing.Constants;
using DordeZa.Licensing.Managers;
using DordeZa.Licensing.Messages;

namespace DordeZa.Licensing.Licences
{
    public static class Licenses
    {
        /// <summary>
        /// True when the licence server grants the wall reinforcement licence; a refusal is told to
        /// the user.
        /// </summary>
        public static bool CheckForWallReinforcementLicense()
        {
            var answer = LicenseManager.RequestLicense(ProductCodes.WallReinforcement);
            if (!answer.Granted)
                LicenseMessages.ShowRefused(ProductCodes.WallReinforcement, answer.Reason);
            return answer.Granted;
        }
    }
}
