using System;
using System.Windows.Forms;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.Client.Services;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client
{
    static class Program
    {
        /// <summary>
        /// Arguments: [service address] [voucher type] [voucher no] [year] [period]. Logs in, checks
        /// the licence of the user's company, then opens the voucher update for the voucher given.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The windows call the service synchronously; under Mono a call made with the window's
            // context installed may wait for that same (blocked) thread, and hang until it times out.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            UtilityHelper.LoadConfig();
            if (args.Length > 0)
            {
                App.WebServiceAddress = args[0];
            }
            ApplicationSettingsDto settings;
            try
            {
                App.InitializeDataService(App.WebServiceAddress);
                settings = App.DataService.GetApplicationSettings();
            }
            catch (Exception err)
            {
                // A wrong address or a service that is down.
                MessageBox.Show(err.Message);
                return;
            }

            if (settings.IsOpenIdEnabled && settings.OpenIdInformations.DirectAccess)
            {
                Application.Run(new frmCloudLogin(settings));
            }
            else
            {
                Application.Run(new dlgLogin(settings));
            }
            if (App.CurrenctUser == null)
            {
                return;
            }

            string associationNo;
            if (!WeltadorLicenceControlService.CheckLicenseByCompany(App.CurrenctUser.SelectedCompany.Company, out associationNo).Success)
            {
                MessageBox.Show("No valid licence for association " + associationNo + ".", Resources.WELTADORLedgerApplication);
                return;
            }

            if (args.Length < 5)
            {
                return;
            }
            App.VoucherType = args[1];
            App.VoucherNo = args[2];
            App.SetSelectedPeriod(new AccountingPeriod { Company = App.CurrenctUser.SelectedCompany.Company, Year = args[3], Period = args[4] });
            Application.Run(new dlgUpdateVoucherInfo(App.VoucherType, App.VoucherNo));
        }
    }
}
