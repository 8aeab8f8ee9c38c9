// Stand-in for the page check runner of the maker's setup library (not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// Runs a custom page's package check for each selected product.
    /// </summary>
    public class VmCustomDialogExecutor
    {
        private readonly IDialogEngine m_engine;
        private readonly VmDialogEngineParameter m_parameter;

        public VmCustomDialogExecutor(IDialogEngine engine, VmDialogEngineParameter parameter)
        {
            m_engine = engine;
            m_parameter = parameter;
        }

        public bool ExecuteCheckCustomDialog(WizardPage page)
        {
            return ExecuteCheckCustomDialog(page, new List<Tuple<string, string>>());
        }

        /// <summary>
        /// Sets the package's properties from the engine and the given pairs, then runs the check
        /// named by the page's dialog; a failed check shows the package's error text.
        /// </summary>
        public bool ExecuteCheckCustomDialog(WizardPage page, List<Tuple<string, string>> properties)
        {
            VmDialog dialog = m_engine.GetDialogList().Single(d => d.CustomDialog.GetWizardPage() == page);
            for (int product = 0; product < dialog.CustomDialogNames.Length; product++)
            {
                string check = dialog.CustomDialogNames[product];
                if (string.IsNullOrEmpty(check) || !m_parameter.SetupConfiguration[product])
                {
                    continue;
                }

                using (VmMsiInstall msi = m_parameter.PackageHandleProvider.GetInstallHandle(product))
                {
                    foreach (string name in VmMsiInstall.PackageProperties)
                    {
                        msi.SetProperty(name, m_engine.GetPropertyValue(name));
                    }
                    foreach (var property in properties)
                    {
                        msi.SetProperty(property.Item1, property.Item2);
                    }

                    if (msi.DoAction(check) != (uint)VmeSetupReturn.VMRS_SUCCESS)
                    {
                        MessageBox.Show(msi.GetProperty(VmMsiInstall.ErrorTextProperty), page.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Opens installer sessions of the package's products.
    /// </summary>
    public class VmPackageHandleProvider
    {
        public VmMsiInstall GetInstallHandle(int product)
        {
            return new VmMsiInstall();
        }
    }
}
