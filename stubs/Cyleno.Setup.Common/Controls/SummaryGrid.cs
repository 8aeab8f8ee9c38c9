// Stand-in for the summary control of the maker's setup library (not available here).
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.Common.Controls
{
    /// <summary>
    /// A caption above a list of caption/value rows.
    /// </summary>
    public class SummaryGrid : UserControl
    {
        private readonly Label m_description = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly ListView m_rows = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
        private List<SummaryInfoItem> m_summaryData = new List<SummaryInfoItem>();

        public SummaryGrid()
        {
            m_rows.Columns.Add("Caption", 170);
            m_rows.Columns.Add("Value", 320);
            Controls.Add(m_rows);
            Controls.Add(m_description);
        }

        public string Description
        {
            get { return m_description.Text; }
            set { m_description.Text = value; }
        }

        public List<SummaryInfoItem> SummaryData
        {
            get { return m_summaryData; }
            set
            {
                m_summaryData = value ?? new List<SummaryInfoItem>();
                m_rows.Items.Clear();
                foreach (SummaryInfoItem item in m_summaryData)
                {
                    m_rows.Items.Add(new ListViewItem(new[] { item.Caption, string.Join(", ", item.Values) }));
                }
            }
        }
    }
}
