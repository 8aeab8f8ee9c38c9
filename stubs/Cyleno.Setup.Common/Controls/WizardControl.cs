// Stand-in for the wizard controls of the maker's setup library (not available here).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Setup.Common.Controls
{
    /// <summary>
    /// The container that a dialog's designer puts its wizard pages in; the host takes the pages
    /// out of it.
    /// </summary>
    public class WizardControl : Panel
    {
        private readonly List<WizardPage> m_wizardPages = new List<WizardPage>();

        public List<WizardPage> WizardPages
        {
            get { return m_wizardPages; }
        }

        public Size SizeWizard { get; set; }
    }

    /// <summary>
    /// A wizard page: a header with title and description, and the content below it.
    /// </summary>
    public class WizardPage : Panel
    {
        private const int HeaderHeight = 60;
        private string m_title = string.Empty;
        private string m_description = string.Empty;
        private Color m_headerColor = SystemColors.Window;
        private Color m_headerFontColor = SystemColors.WindowText;

        public WizardPage()
        {
            DoubleBuffered = true;
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; Invalidate(); }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; Invalidate(); }
        }

        public Color HeaderColor
        {
            get { return m_headerColor; }
            set { m_headerColor = value; Invalidate(); }
        }

        public Color HeaderFontColor
        {
            get { return m_headerFontColor; }
            set { m_headerFontColor = value; Invalidate(); }
        }

        public string HelpURL { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var background = new SolidBrush(HeaderColor))
            using (var foreground = new SolidBrush(HeaderFontColor))
            using (var titleFont = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.FillRectangle(background, 0, 0, Width, HeaderHeight);
                e.Graphics.DrawString(Title, titleFont, foreground, 12, 8);
                e.Graphics.DrawString(Description, Font, foreground, new RectangleF(20, 28, Width - 32, HeaderHeight - 28));
            }
        }
    }

    /// <summary>
    /// A text box for a port number; Description names the port in messages.
    /// </summary>
    public class PortTextBox : TextBox
    {
        public string Description { get; set; }
    }
}
