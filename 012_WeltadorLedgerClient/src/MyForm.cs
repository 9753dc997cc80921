using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Weltador.Ledger.Client
{
    /// <summary>
    /// The base form of the client's dialogs: the UI language and the error message box.
    /// </summary>
    public class MyForm : Form
    {
        /// <summary>Sets the thread's UI culture, so the dialog's texts come from that language's resources.</summary>
        public void SetCulture(string cultureName)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
        }

        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(this, message, Resources.WELTADORLedgerApplication, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
