// Stand-in for the setup host's settings store (maker's setup library, not available here).
using System.Collections.Generic;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// Named settings shared by the host and the plug-in.
    /// </summary>
    public class VmSettingsHandler
    {
        private readonly Dictionary<string, object> m_settings = new Dictionary<string, object>();

        public void Add(string name, object value)
        {
            m_settings[name] = value;
        }

        /// <summary>
        /// The setting as text; empty when it is not set.
        /// </summary>
        public string GetString(string name)
        {
            object value;
            return m_settings.TryGetValue(name, out value) && value != null ? value.ToString() : string.Empty;
        }
    }

    /// <summary>
    /// The products chosen for this run and the setup mode.
    /// </summary>
    public class VmSetupConfiguration
    {
        private readonly bool[] m_selected;

        public VmSetupConfiguration(int productCount)
        {
            m_selected = new bool[productCount];
        }

        public bool this[int product]
        {
            get { return m_selected[product]; }
            set { m_selected[product] = value; }
        }

        public bool Modify { get; set; }
        public bool Repair { get; set; }
        public bool Upgrade { get; set; }
    }
}
