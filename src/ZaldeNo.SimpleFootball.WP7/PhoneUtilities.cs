/*
 * Lazily creates one shared LicenseInformation on first access and asks it whether the app runs as
 * a trial; the new-game page uses this to restrict choices.
 */
using Microsoft.Phone.Marketplace;

namespace ZaldeNo.SimpleFootball.WP7
{
    public static class PhoneUtilities
    {
        static LicenseInformation _licenseInformation;
        
        public static bool InTrialMode
        {
            get { return LicenseInformation.IsTrial(); }
        }

        public static LicenseInformation LicenseInformation
        {
            get
            {
                if (_licenseInformation == null)
                {
                    _licenseInformation = new LicenseInformation();
                }

                return _licenseInformation;
            }
        }
    }
}
