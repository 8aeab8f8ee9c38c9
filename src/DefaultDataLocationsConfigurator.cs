/*
 * Default-configuration step that copies the engine's DefaultCatalogShare setting into the
 * CatalogPath property. DefaultSummaryProvider shows that same setting as the catalog folder. The
 * step has no check of its own and always reports itself available.
 */
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultDataLocationsConfigurator : IDefaultConfigurator
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;
        
        public DefaultDataLocationsConfigurator(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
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
            m_propertyHandler.Add(EMSetupConstants.Properties.CatalogPath, m_dialogEngineParameter.SettingsHandler.GetString(EMSetupConstants.Settings.DefaultCatalogShare));
        }
    }
}
