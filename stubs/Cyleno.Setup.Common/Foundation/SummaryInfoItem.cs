// Stand-in for the summary and colour types of the maker's setup library (not available here).
using System.Drawing;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// One summary row: a caption and its values.
    /// </summary>
    public class SummaryInfoItem
    {
        public SummaryInfoItem(string caption, string[] values)
        {
            Caption = caption;
            Values = values;
        }

        public string Caption { get; private set; }
        public string[] Values { get; private set; }
    }

    /// <summary>
    /// Header colours of the wizard pages.
    /// </summary>
    public class WizardPagePallete
    {
        public Color HeaderBackground { get; set; }
        public Color HeaderForeground { get; set; }
    }
}
