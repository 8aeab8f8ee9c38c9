// Stand-in for the property store of the maker's setup library (not available here).
using System.Collections.Generic;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// The package property values that the custom pages collect.
    /// </summary>
    public class VmPropertyHandler
    {
        private readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();

        public void Add(string name, string value)
        {
            m_properties[name] = value;
        }

        public string Get(string name)
        {
            string value;
            return m_properties.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }

        public bool CheckValue(string name, string value)
        {
            return Get(name) == value;
        }
    }
}
