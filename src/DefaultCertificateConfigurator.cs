/*
 * Default-configuration step that empties the WebSSLName property, which matches the
 * GenerateNewSSL text DefaultSummaryProvider shows for the certificate. It has no precondition and
 * always reports itself available.
 */
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultCertificateConfigurator : IDefaultConfigurator
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;

        public DefaultCertificateConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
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
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSSLName, string.Empty);
        }
    }
}
