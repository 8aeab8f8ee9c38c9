/*
 * Default-configuration step for network ports. The availability check runs PortChecker over every
 * default port this step would assign, and Configure writes those same port strings into the
 * property handler. Both methods include the catalog port only when the SetupConfiguration flag at
 * index 0 is set, and the cloud SSL port only when the flag at index 2 is set. As a result, the
 * set of ports checked matches the set written.
 */
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultPortsConfigurator : IDefaultConfigurator
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;

        public DefaultPortsConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        public bool IsConfigurationAvailable()
        {
            // The first port that throws InvalidPortException ends the checks and returns false.
            // Any other exception from PortChecker is not caught here and reaches the caller.
            try
            {
                if (m_dialogEngineParameter.SetupConfiguration[0])
                {
                    PortChecker.Check(EMSetupConstants.Defaults.CatalogPort);
                }

                PortChecker.Check(EMSetupConstants.Defaults.EmServicePort);
                PortChecker.Check(EMSetupConstants.Defaults.HttpPort);
                PortChecker.Check(EMSetupConstants.Defaults.HttpsPort);
                PortChecker.Check(EMSetupConstants.Defaults.RestAPIHttpPort);
                PortChecker.Check(EMSetupConstants.Defaults.RestAPIHttpsPort);
                if (m_dialogEngineParameter.SetupConfiguration[2])
                {
                    PortChecker.Check(EMSetupConstants.Defaults.CloudSSLPort);
                }
            }
            catch (InvalidPortException)
            {
                return false;
            }

            return true;
        }

        public void Configure()
        {
            // Must use the same flags as IsConfigurationAvailable; a port added here without a
            // matching check there would be written without ever being validated.
            if (m_dialogEngineParameter.SetupConfiguration[0])
            {
                m_propertyHandler.Add(EMSetupConstants.Properties.CatalogServicePort, EMSetupConstants.Defaults.CatalogPort);
            }

            m_propertyHandler.Add(EMSetupConstants.Properties.WebServicePort, EMSetupConstants.Defaults.EmServicePort);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebTCPPort, EMSetupConstants.Defaults.HttpPort);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSSLPort, EMSetupConstants.Defaults.HttpsPort);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebRestAPIHttpPort, EMSetupConstants.Defaults.RestAPIHttpPort);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebRestAPIHttpsPort, EMSetupConstants.Defaults.RestAPIHttpsPort);
            if (m_dialogEngineParameter.SetupConfiguration[2])
            {
                m_propertyHandler.Add(EMSetupConstants.Properties.CloudSSLPort, EMSetupConstants.Defaults.CloudSSLPort);
            }
        }
    }
}
