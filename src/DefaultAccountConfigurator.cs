/*
 * Default-configuration step that sets both the catalog and web services to the local system
 * account type. It also blanks their user and password properties, so no earlier credentials
 * remain in the shared property handler. It always reports itself available, so it never stops
 * DefaultConfigurationManager from applying defaults.
 */
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultAccountConfigurator : IDefaultConfigurator
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;

        public DefaultAccountConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        public bool IsConfigurationAvailable()
        {
            return true;
        }

        public void Configure()
        {
            // The blank user and password values go with the local system type;
            // CurrentSummaryProvider ignores the user name unless the type is the custom code.
            m_propertyHandler.Add(EMSetupConstants.Properties.CatalogSrvAccountType, EMSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebServiceAccountType, EMSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add(EMSetupConstants.Properties.CatalogServiceUser, string.Empty);
            m_propertyHandler.Add(EMSetupConstants.Properties.CatalogServicePwd, string.Empty);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebServiceUser, string.Empty);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebServicePwd, string.Empty);
        }
    }
}
