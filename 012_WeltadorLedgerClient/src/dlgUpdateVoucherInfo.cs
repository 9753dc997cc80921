/*
 * Loads the rows of one voucher in the selected period into a grid, lets the user edit the
 * document and payment fields per row or fill them into all rows, and saves the change.
 * LoadVoucherInfo fetches the rows and clears unknown document types and payment methods. It binds
 * the rows to the grid and keeps a copy of the editable fields in OriginalRows. Save requires
 * every row to carry the same document fields, compares the rows with that copy by index, sends
 * the first changed row to UpdateVoucherInfo, then reloads. The Save button is enabled only after
 * a load that returned rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client
{
	public partial class dlgUpdateVoucherInfo : MyForm
	{
		private string VoucherType = "";
		private string VoucherNo = "";
		/// <summary>
		/// Holds only RowNo and the five document fields, in the same order as VoucherRows, so
		/// index i in both lists is the same row; btnSave_Click relies on this.
		/// </summary>
		private List<TredVoucherRow> OriginalRows = new List<TredVoucherRow>();
		private List<TredVoucherRow> VoucherRows = new List<TredVoucherRow>();

		/// <summary>
		/// Only stores the voucher key; loading waits for the Load event.
		/// </summary>
		public dlgUpdateVoucherInfo(string voucherType, string voucherNo)
		{
			InitializeComponent();
			VoucherType = voucherType;
			VoucherNo = voucherNo;
		}

		private void dlgEditVoucherType_Load(object sender, EventArgs e)
		{
			try
			{
				Translations();
				txtCompany.Text = App.SelectedPeriod.Company;
				txtAccountingYear.Text = App.SelectedPeriod.Year;
				txtAccountingPeriod.Text = App.SelectedPeriod.Period;
				txtVoucherNo.Text = VoucherNo;
				txtVoucherType.Text = VoucherType;
				LoadVoucherInfo();
			}
			catch (Exception ex)
			{
				ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Rows are fetched right away, but filtering, copying and binding are queued through
		/// BeginInvoke and run after the current handler returns. Save stays disabled when the
		/// service returns no rows.
		/// </summary>
		public void LoadVoucherInfo()
		{
			List<TredVoucherRow> voucherRows;
			try
			{
				OriginalRows.Clear();
				VoucherRows.Clear();

				btnSave.Enabled = false;

				string company = App.SelectedPeriod.Company;
				int accountingYear = Convert.ToInt32(App.SelectedPeriod.Year);
				int accountingPeriod = Convert.ToInt32(App.SelectedPeriod.Period);

				voucherRows = App.DataService.GetVoucherRows(VoucherType, VoucherNo).ToList();

				this.BeginInvoke(new MethodInvoker(() =>
				{
					if (voucherRows != null && voucherRows.Count > 0)
					{
						for (int i = 0; i < voucherRows.Count; i++)
						{
							// A value is kept when IndexOf finds it anywhere in the caret-joined
							// list. For example, "invoice" is found at 6 and kept, while "bill"
							// returns -1 and becomes empty.
							if ((!String.IsNullOrEmpty(voucherRows[i].DocumentType)) && "other^invoice^check^voucher^receipt".IndexOf(voucherRows[i].DocumentType) == -1)
								voucherRows[i].DocumentType = "";

							if ((!String.IsNullOrEmpty(voucherRows[i].PaymentMethod)) && "Nakit^Banka^Çek^Senet^Kredi Kartı".IndexOf(voucherRows[i].PaymentMethod) == -1)
								voucherRows[i].PaymentMethod = "";
						}

						// The fetched objects are bound to the grid, so cell edits change them
						// directly; OriginalRows gets new objects so it keeps the loaded values.
						VoucherRows = voucherRows;

						for (int i = 0; i < VoucherRows.Count; i++)
						{
							OriginalRows.Add(new TredVoucherRow
							{
								RowNo = VoucherRows[i].RowNo,
								DocumentType = VoucherRows[i].DocumentType,
								DocumentTypeDesc = VoucherRows[i].DocumentTypeDesc,
								DocumentNumber = VoucherRows[i].DocumentNumber,
								DocumentDate = VoucherRows[i].DocumentDate,
								PaymentMethod = VoucherRows[i].PaymentMethod
							});
						}

						dataGridViewVouchers.DataSource = VoucherRows;
						dataGridViewVouchers.Refresh();

						btnSave.Enabled = true;
					}
				}));
			}
			catch (Exception ex)
			{
				ShowErrorMessage(ex.Message);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				bool bSave = false;

				string documentType = "";
				string documentTypeDesc = "";
				string documentNumber = "";
				string documentDate = "";
				string paymentMethod = "";

				// Each field takes the first non-empty value met, and any row that differs throws,
				// so nothing is saved. For example, DocumentNumber "A1", "A1", "" throws at the
				// third row.
				for (int i = 0; i < VoucherRows.Count; i++)
				{
					TredVoucherRow row = VoucherRows[i];

					if (documentType == "")
						documentType = row.DocumentType;
					if (documentTypeDesc == "")
						documentTypeDesc = row.DocumentTypeDesc;
					if (documentNumber == "")
						documentNumber = row.DocumentNumber;
					if (documentDate == "")
						documentDate = row.DocumentDate;
					if (paymentMethod == "")
						paymentMethod = row.PaymentMethod;

					if (row.DocumentType != documentType || 
						row.DocumentTypeDesc != documentTypeDesc || 
						row.DocumentNumber != documentNumber || 
						row.DocumentDate != documentDate || 
						row.PaymentMethod != paymentMethod)
					{
						throw new Exception("Satıralarda farklı doküman bilgileri olamaz!");
					}
				}

				// Compares each row with its copy by index. The loop stops at the first
				// difference, so at most one UpdateVoucherInfo call is made; if nothing changed,
				// no call and no message follow.
				for (int i = 0; i < VoucherRows.Count; i++)
				{
					TredVoucherRow row = VoucherRows[i];
					TredVoucherRow originalRow = OriginalRows[i];

					if (row.DocumentType != originalRow.DocumentType || 
						row.DocumentTypeDesc != originalRow.DocumentTypeDesc||
						row.DocumentNumber != originalRow.DocumentNumber ||
						row.DocumentDate != originalRow.DocumentDate ||
						row.PaymentMethod != originalRow.PaymentMethod)
					{

						TredVoucherRow voucherRow = new TredVoucherRow
						{
							VoucherType = VoucherType,
							VoucherNo = VoucherNo,
							RowNo = row.RowNo,
							DocumentType = row.DocumentType,
							DocumentTypeDesc = row.DocumentTypeDesc,
							DocumentNumber = row.DocumentNumber,
							DocumentDate = row.DocumentDate,
							PaymentMethod = row.PaymentMethod
						};

						App.DataService.UpdateVoucherInfo(voucherRow);

						bSave = true;
						break;
					}
				}

				if (bSave)
				{
					MessageBox.Show(Resources.UpdatedSuccessfully);
					// Reloading rebuilds OriginalRows, so the next save compares against the
					// values just stored.
					LoadVoucherInfo();
				}
			}
			catch (Exception ex)
			{
				ShowErrorMessage(ex.Message);
			}
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Writes the five input values into every row in memory; nothing reaches the service until
		/// Save. The second loop of btnSave_Click then finds row 0 changed, if any field differs
		/// from its copy.
		/// </summary>
		private void btnUpdateAllRows_Click(object sender, EventArgs e)
		{
			if (VoucherRows != null)
			{
				for (int i = 0; i < VoucherRows.Count; i++)
				{
					VoucherRows[i].DocumentType = cmbDocumentType.Text;
					VoucherRows[i].DocumentTypeDesc = txtDocumentTypeDescription.Text;
					VoucherRows[i].DocumentNumber = txtDocumentNumber.Text;
					VoucherRows[i].DocumentDate = txtDocumentDate.Text;
					VoucherRows[i].PaymentMethod = cmbPaymentMethod.Text;
				}

				dataGridViewVouchers.DataSource = VoucherRows;
				dataGridViewVouchers.Refresh();
			}
		}

		private void Translations()
		{
			Text = Resources.UpdateVoucherInfo;
			btnSave.Text = Resources.SaveText;
			lblCompany.Text = Resources.CompanyText;
			lblAccountingYear.Text = Resources.AccountingYear;
			lblAccountingPeriod.Text = Resources.AccountingPeriod;
			lblVouchertype.Text = Resources.VoucherType;
			lblVoucherNo.Text = Resources.VoucherNo;
			labelDocumentDate.Text = Resources.DocumentDate;
			labelDocumentNumber.Text = Resources.DocumentNumber;
			labelDocumentType.Text = Resources.DocumentType;
			labelDocumentTypeDesc.Text = Resources.DocumentTypeDesc;
			labelPaymentMethod.Text = Resources.PaymentMethod;
			btnUpdateAllRows.Text = Resources.FillAllRows;

			// Headers set in the designer in capitals are swapped for resource texts; headers not
			// listed, such as those of hidden columns, stay as they are.
			for (int i = 0; i < dataGridViewVouchers.Columns.Count; i++)
			{
				string header = dataGridViewVouchers.Columns[i].HeaderText;

				switch(header)
				{
					case "ROW_NO":
						header = Resources.RowNo;
						break;
					case "VOUCHER_DATE":
						header = Resources.VoucherDate;
						break;
					case "ACCOUNT":
						header = Resources.Account;
						break;
					case "MAIN_ACCOUNT_DESC":
						header = Resources.MainAccountDesc;
						break;
					case "SUB_ACCOUNT_DESC":
						header = Resources.SubAccountDesc;
						break;
					case "AMOUNT":
						header = Resources.Amount;
						break;
					case "DOCUMENT_TYPE":
						header = Resources.DocumentType;
						break;
					case "DOCUMENT_TYPE_DESC":
						header = Resources.DocumentTypeDesc;
						break;
					case "DOCUMENT_NUMBER":
						header = Resources.DocumentNumber;
						break;
					case "DOCUMENT_DATE":
						header = Resources.DocumentDate;
						break;
					case "PAYMENT_METHOD":
						header = Resources.PaymentMethod;
						break;
				}

				dataGridViewVouchers.Columns[i].HeaderText = header;
			}
		}
	}
}
