// Stand-in for the setup host's plug-in contract (maker's setup library, not available here).
using System.Windows.Forms;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// What the host hands to the engine's Initialize.
    /// </summary>
    public class VmDialogEngineParameter
    {
        public VmSettingsHandler SettingsHandler { get; set; }
        public VmSetupConfiguration SetupConfiguration { get; set; }
        public VmPackageHandleProvider PackageHandleProvider { get; set; }
        public IWizardController WizardController { get; set; }
        public VmCustomDialogExecutor CustomDialogExecutor { get; set; }
    }

    public enum NextButtonMode
    {
        Enabled,
        Hidden
    }

    /// <summary>
    /// The host's main window, which owns the real Next button.
    /// </summary>
    public interface IWizardController
    {
        IWin32Window MainFormHandle { get; }
        bool ProceedToInstall { get; set; }
        void SetNextButtonState(bool enabled);
        void SetNextButtonMode(NextButtonMode mode);
    }
}
