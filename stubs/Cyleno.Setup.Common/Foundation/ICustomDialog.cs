// Stand-in for the setup host's plug-in contract (maker's setup library, not available here).
using System.Collections.Generic;
using Cyleno.Setup.Common.Controls;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// One custom wizard page of a plug-in.
    /// </summary>
    public interface ICustomDialog
    {
        WizardPage GetWizardPage();
        bool IsDialogEnabled();
        bool IsDialogPropertiesValid();
        void DialogAction();

        /// <summary>
        /// The name of the package's check for this page and product; empty when there is none.
        /// </summary>
        string GetCustomDialog(int nProductIndex);

        List<object> GetDialogData();
        void SetDialogData(List<object> lstData);
    }
}
