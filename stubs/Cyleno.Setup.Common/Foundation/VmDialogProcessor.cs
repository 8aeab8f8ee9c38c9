// Stand-in for the page ordering of the maker's setup library (not available here).
using System.Collections.Generic;
using System.Linq;

namespace Cyleno.Setup.Common.Foundation
{
    public enum VmPredefinedDialog
    {
        VmWelcomeDialog,
        VmEulaDialog,
        VmDirDialog,
        VmSummaryDialog,
        VmFinishDialog,
        VmCustSetupDialog,
        VmProgressDialog,
        VmCancelDialog,
        VmPrereqDialog
    }

    /// <summary>
    /// One wizard position: a predefined dialog of the host or a custom dialog of the plug-in.
    /// </summary>
    public class VmWizardPageInfo
    {
        public int Index { get; set; }
        public VmPredefinedDialog? PredefinedDialog { get; set; }
        public ICustomDialog CustomDialog { get; set; }
    }

    /// <summary>
    /// A custom dialog with the name of its package check for each product.
    /// </summary>
    public class VmDialog
    {
        public ICustomDialog CustomDialog { get; set; }
        public string[] CustomDialogNames { get; set; }
    }

    /// <summary>
    /// Places the predefined dialogs at their indices and the custom dialogs, in list order, at
    /// the free ones.
    /// </summary>
    public class VmDialogProcessor
    {
        private readonly List<ICustomDialog> m_customDialogs;
        private readonly int m_pageCount;
        private readonly int m_productCount;
        private readonly Dictionary<int, VmPredefinedDialog> m_predefinedDialogs;

        public VmDialogProcessor(List<ICustomDialog> customDialogs, int pageCount, int productCount, Dictionary<int, VmPredefinedDialog> predefinedDialogs)
        {
            m_customDialogs = customDialogs;
            m_pageCount = pageCount;
            m_productCount = productCount;
            m_predefinedDialogs = predefinedDialogs;
        }

        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            var pages = new List<VmWizardPageInfo>();
            int nextCustom = 0;
            for (int index = 0; index < m_pageCount; index++)
            {
                VmPredefinedDialog predefined;
                if (m_predefinedDialogs.TryGetValue(index, out predefined))
                {
                    pages.Add(new VmWizardPageInfo { Index = index, PredefinedDialog = predefined });
                }
                else if (nextCustom < m_customDialogs.Count)
                {
                    pages.Add(new VmWizardPageInfo { Index = index, CustomDialog = m_customDialogs[nextCustom++] });
                }
            }
            return pages;
        }

        public List<VmDialog> GetDialogList()
        {
            return m_customDialogs.Select(dialog => new VmDialog
            {
                CustomDialog = dialog,
                CustomDialogNames = Enumerable.Range(0, m_productCount).Select(dialog.GetCustomDialog).ToArray()
            }).ToList();
        }
    }
}
