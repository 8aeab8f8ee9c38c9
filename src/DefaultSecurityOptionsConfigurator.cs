/*
 * Default-configuration step that sets WebEnforceTls12 from the running OS: "0" when GetOSVersion
 * reports Windows 7 and "1" for any other version. It always reports itself available.
 */
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultSecurityOptionsConfigurator : IDefaultConfigurator
    {
        private readonly VmPropertyHandler _propertyHandler;

        public DefaultSecurityOptionsConfigurator(VmPropertyHandler propertyHandler)
        {
            _propertyHandler = propertyHandler;
        }

        public bool IsConfigurationAvailable()
        {
            return true;
        }

        public void Configure()
        {
            _propertyHandler.Add(EMSetupConstants.Properties.WebEnforceTls12,
                GeneralUtilProvider.GetOSVersion() == OSVersion.Windows7 ? "0" : "1");
        }
    }
}
