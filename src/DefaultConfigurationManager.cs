/*
 * Runs a fixed set of default configurators over one shared property handler.
 * IsDefaultConfigurationAvailable asks each configurator whether its defaults can be used, and
 * Configure then has each write its values. Configure does not recheck availability, so callers
 * should ask first. The SQL configurator also decides, during its check, whether a new instance is
 * needed, and records that decision in Configure.
 */
using System.Collections.Generic;
using System.Linq;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup.Foundation
{
    internal class DefaultConfigurationManager
    {
        private readonly IList<IDefaultConfigurator> m_configurators;

        public DefaultConfigurationManager(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_configurators = new List<IDefaultConfigurator>
            {
                new DefaultAccountConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultCertificateConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultDataLocationsConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultPortsConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultSqlConfigurator(dialogEngineParameter, propertyHandler),
                new DefaultSecurityOptionsConfigurator(propertyHandler)
            };
        }

        public bool IsDefaultConfigurationAvailable()
        {
            // All stops at the first false, so configurators after a failing one are not asked. If
            // the port check fails, for instance, the SQL check never runs and its installation
            // flag keeps its default of false.
            return m_configurators.All(configurator => configurator.IsConfigurationAvailable());
        }

        public void Configure()
        {
            // Runs in list order. Each configurator writes its own property keys, so the order
            // does not change the resulting values.
            foreach (var configurator in m_configurators)
            {
                configurator.Configure();
            }
        }
    }
}
