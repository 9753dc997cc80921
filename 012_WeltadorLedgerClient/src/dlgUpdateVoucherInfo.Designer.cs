using System;
namespace Weltador.Ledger.Client
{
	partial class dlgUpdateVoucherInfo
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridViewVouchers = new System.Windows.Forms.DataGridView();
			this.colCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccountingYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccountingPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVoucherType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVoucherNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVoucherDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccountMainDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccountSubId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAccountSubDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDetailComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDocumentType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colDocumentTypeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDocumentNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDocumentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPaymentMethod = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colErrorMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colObjid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colObjversion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblVoucherNo = new System.Windows.Forms.Label();
			this.txtVoucherNo = new System.Windows.Forms.TextBox();
			this.lblVouchertype = new System.Windows.Forms.Label();
			this.txtVoucherType = new System.Windows.Forms.TextBox();
			this.lblAccountingPeriod = new System.Windows.Forms.Label();
			this.txtAccountingPeriod = new System.Windows.Forms.TextBox();
			this.lblAccountingYear = new System.Windows.Forms.Label();
			this.txtAccountingYear = new System.Windows.Forms.TextBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnUpdateAllRows = new System.Windows.Forms.Button();
			this.cmbPaymentMethod = new System.Windows.Forms.ComboBox();
			this.labelPaymentMethod = new System.Windows.Forms.Label();
			this.txtDocumentDate = new System.Windows.Forms.TextBox();
			this.labelDocumentDate = new System.Windows.Forms.Label();
			this.txtDocumentNumber = new System.Windows.Forms.TextBox();
			this.labelDocumentNumber = new System.Windows.Forms.Label();
			this.txtDocumentTypeDescription = new System.Windows.Forms.TextBox();
			this.labelDocumentTypeDesc = new System.Windows.Forms.Label();
			this.cmbDocumentType = new System.Windows.Forms.ComboBox();
			this.labelDocumentType = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewVouchers)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.dataGridViewVouchers);
			this.groupBox1.Location = new System.Drawing.Point(12, 103);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1125, 289);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// dataGridViewVouchers
			// 
			this.dataGridViewVouchers.AllowUserToAddRows = false;
			this.dataGridViewVouchers.AllowUserToDeleteRows = false;
			this.dataGridViewVouchers.AllowUserToResizeRows = false;
			this.dataGridViewVouchers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewVouchers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompany,
            this.colAccountingYear,
            this.colAccountingPeriod,
            this.colVoucherType,
            this.colVoucherNo,
            this.colRowNo,
            this.colVoucherDate,
            this.colAccount,
            this.colAccountMainDesc,
            this.colAccountSubId,
            this.colAccountSubDesc,
            this.colAmount,
            this.colDetailComment,
            this.colDocumentType,
            this.colDocumentTypeDesc,
            this.colDocumentNumber,
            this.colDocumentDate,
            this.colPaymentMethod,
            this.colErrorMessage,
            this.colObjid,
            this.colObjversion});
			this.dataGridViewVouchers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewVouchers.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewVouchers.MultiSelect = false;
			this.dataGridViewVouchers.Name = "dataGridViewVouchers";
			this.dataGridViewVouchers.RowHeadersVisible = false;
			this.dataGridViewVouchers.Size = new System.Drawing.Size(1119, 270);
			this.dataGridViewVouchers.TabIndex = 0;
			// 
			// colCompany
			// 
			this.colCompany.DataPropertyName = "Company";
			this.colCompany.HeaderText = "Company";
			this.colCompany.Name = "colCompany";
			this.colCompany.ReadOnly = true;
			this.colCompany.Visible = false;
			// 
			// colAccountingYear
			// 
			this.colAccountingYear.DataPropertyName = "AccountingYear";
			this.colAccountingYear.HeaderText = "AccountingYear";
			this.colAccountingYear.Name = "colAccountingYear";
			this.colAccountingYear.ReadOnly = true;
			this.colAccountingYear.Visible = false;
			// 
			// colAccountingPeriod
			// 
			this.colAccountingPeriod.DataPropertyName = "AccountingPeriod";
			this.colAccountingPeriod.HeaderText = "AccountingPeriod";
			this.colAccountingPeriod.Name = "colAccountingPeriod";
			this.colAccountingPeriod.ReadOnly = true;
			this.colAccountingPeriod.Visible = false;
			// 
			// colVoucherType
			// 
			this.colVoucherType.DataPropertyName = "VoucherType";
			this.colVoucherType.HeaderText = "VoucherType";
			this.colVoucherType.Name = "colVoucherType";
			this.colVoucherType.ReadOnly = true;
			this.colVoucherType.Visible = false;
			// 
			// colVoucherNo
			// 
			this.colVoucherNo.DataPropertyName = "VoucherNo";
			this.colVoucherNo.HeaderText = "VoucherNo";
			this.colVoucherNo.Name = "colVoucherNo";
			this.colVoucherNo.ReadOnly = true;
			this.colVoucherNo.Visible = false;
			// 
			// colRowNo
			// 
			this.colRowNo.DataPropertyName = "RowNo";
			this.colRowNo.FillWeight = 70F;
			this.colRowNo.HeaderText = "ROW_NO";
			this.colRowNo.Name = "colRowNo";
			this.colRowNo.ReadOnly = true;
			this.colRowNo.Width = 70;
			// 
			// colVoucherDate
			// 
			this.colVoucherDate.DataPropertyName = "VoucherDate";
			this.colVoucherDate.FillWeight = 80F;
			this.colVoucherDate.HeaderText = "VOUCHER_DATE";
			this.colVoucherDate.Name = "colVoucherDate";
			this.colVoucherDate.ReadOnly = true;
			this.colVoucherDate.Width = 80;
			// 
			// colAccount
			// 
			this.colAccount.DataPropertyName = "Account";
			this.colAccount.FillWeight = 60F;
			this.colAccount.HeaderText = "ACCOUNT";
			this.colAccount.Name = "colAccount";
			this.colAccount.ReadOnly = true;
			this.colAccount.Width = 60;
			// 
			// colAccountMainDesc
			// 
			this.colAccountMainDesc.DataPropertyName = "AccountMainDesc";
			this.colAccountMainDesc.FillWeight = 200F;
			this.colAccountMainDesc.HeaderText = "MAIN_ACCOUNT_DESC";
			this.colAccountMainDesc.Name = "colAccountMainDesc";
			this.colAccountMainDesc.ReadOnly = true;
			this.colAccountMainDesc.Width = 200;
			// 
			// colAccountSubId
			// 
			this.colAccountSubId.DataPropertyName = "AccountSubId";
			this.colAccountSubId.HeaderText = "AccountSubId";
			this.colAccountSubId.Name = "colAccountSubId";
			this.colAccountSubId.ReadOnly = true;
			this.colAccountSubId.Visible = false;
			// 
			// colAccountSubDesc
			// 
			this.colAccountSubDesc.DataPropertyName = "AccountSubDesc";
			this.colAccountSubDesc.FillWeight = 200F;
			this.colAccountSubDesc.HeaderText = "SUB_ACCOUNT_DESC";
			this.colAccountSubDesc.Name = "colAccountSubDesc";
			this.colAccountSubDesc.ReadOnly = true;
			this.colAccountSubDesc.Width = 200;
			// 
			// colAmount
			// 
			this.colAmount.DataPropertyName = "Amount";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.colAmount.DefaultCellStyle = dataGridViewCellStyle1;
			this.colAmount.FillWeight = 80F;
			this.colAmount.HeaderText = "AMOUNT";
			this.colAmount.Name = "colAmount";
			this.colAmount.ReadOnly = true;
			this.colAmount.Width = 80;
			// 
			// colDetailComment
			// 
			this.colDetailComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colDetailComment.DataPropertyName = "DetailComment";
			this.colDetailComment.HeaderText = "Detail Comment";
			this.colDetailComment.Name = "colDetailComment";
			this.colDetailComment.ReadOnly = true;
			this.colDetailComment.Visible = false;
			// 
			// colDocumentType
			// 
			this.colDocumentType.DataPropertyName = "DocumentType";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colDocumentType.DefaultCellStyle = dataGridViewCellStyle2;
			this.colDocumentType.FillWeight = 120F;
			this.colDocumentType.HeaderText = "DOCUMENT_TYPE";
			this.colDocumentType.Items.AddRange(new object[] {
            "",
            "other",
            "invoice",
            "check",
            "receipt",
            "voucher"});
			this.colDocumentType.Name = "colDocumentType";
			this.colDocumentType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colDocumentType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.colDocumentType.Width = 120;
			// 
			// colDocumentTypeDesc
			// 
			this.colDocumentTypeDesc.DataPropertyName = "DocumentTypeDesc";
			this.colDocumentTypeDesc.FillWeight = 200F;
			this.colDocumentTypeDesc.HeaderText = "DOCUMENT_TYPE_DESC";
			this.colDocumentTypeDesc.Name = "colDocumentTypeDesc";
			this.colDocumentTypeDesc.Width = 200;
			// 
			// colDocumentNumber
			// 
			this.colDocumentNumber.DataPropertyName = "DocumentNumber";
			this.colDocumentNumber.FillWeight = 120F;
			this.colDocumentNumber.HeaderText = "DOCUMENT_NUMBER";
			this.colDocumentNumber.Name = "colDocumentNumber";
			this.colDocumentNumber.Width = 120;
			// 
			// colDocumentDate
			// 
			this.colDocumentDate.DataPropertyName = "DocumentDate";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colDocumentDate.DefaultCellStyle = dataGridViewCellStyle3;
			this.colDocumentDate.FillWeight = 110F;
			this.colDocumentDate.HeaderText = "DOCUMENT_DATE";
			this.colDocumentDate.Name = "colDocumentDate";
			this.colDocumentDate.Width = 110;
			// 
			// colPaymentMethod
			// 
			this.colPaymentMethod.DataPropertyName = "PaymentMethod";
			this.colPaymentMethod.HeaderText = "PAYMENT_METHOD";
			this.colPaymentMethod.Items.AddRange(new object[] {
            "",
            "Nakit",
            "Banka",
            "Çek",
            "Senet",
            "Kredi Kartı"});
			this.colPaymentMethod.Name = "colPaymentMethod";
			this.colPaymentMethod.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colPaymentMethod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// colErrorMessage
			// 
			this.colErrorMessage.DataPropertyName = "ErrorMessage";
			this.colErrorMessage.HeaderText = "ErrorMessage";
			this.colErrorMessage.Name = "colErrorMessage";
			this.colErrorMessage.ReadOnly = true;
			this.colErrorMessage.Visible = false;
			// 
			// colObjid
			// 
			this.colObjid.DataPropertyName = "Objid";
			this.colObjid.HeaderText = "Objid";
			this.colObjid.Name = "colObjid";
			this.colObjid.ReadOnly = true;
			this.colObjid.Visible = false;
			// 
			// colObjversion
			// 
			this.colObjversion.DataPropertyName = "Objversion";
			this.colObjversion.HeaderText = "Objversion";
			this.colObjversion.Name = "colObjversion";
			this.colObjversion.ReadOnly = true;
			this.colObjversion.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lblVoucherNo);
			this.groupBox2.Controls.Add(this.txtVoucherNo);
			this.groupBox2.Controls.Add(this.lblVouchertype);
			this.groupBox2.Controls.Add(this.txtVoucherType);
			this.groupBox2.Controls.Add(this.lblAccountingPeriod);
			this.groupBox2.Controls.Add(this.txtAccountingPeriod);
			this.groupBox2.Controls.Add(this.lblAccountingYear);
			this.groupBox2.Controls.Add(this.txtAccountingYear);
			this.groupBox2.Controls.Add(this.lblCompany);
			this.groupBox2.Controls.Add(this.txtCompany);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(491, 85);
			this.groupBox2.TabIndex = 16;
			this.groupBox2.TabStop = false;
			// 
			// lblVoucherNo
			// 
			this.lblVoucherNo.AutoSize = true;
			this.lblVoucherNo.Location = new System.Drawing.Point(368, 21);
			this.lblVoucherNo.Name = "lblVoucherNo";
			this.lblVoucherNo.Size = new System.Drawing.Size(67, 13);
			this.lblVoucherNo.TabIndex = 25;
			this.lblVoucherNo.Text = "Voucher No:";
			// 
			// txtVoucherNo
			// 
			this.txtVoucherNo.Enabled = false;
			this.txtVoucherNo.Location = new System.Drawing.Point(371, 37);
			this.txtVoucherNo.Name = "txtVoucherNo";
			this.txtVoucherNo.ReadOnly = true;
			this.txtVoucherNo.Size = new System.Drawing.Size(102, 20);
			this.txtVoucherNo.TabIndex = 24;
			// 
			// lblVouchertype
			// 
			this.lblVouchertype.AutoSize = true;
			this.lblVouchertype.Location = new System.Drawing.Point(288, 21);
			this.lblVouchertype.Name = "lblVouchertype";
			this.lblVouchertype.Size = new System.Drawing.Size(77, 13);
			this.lblVouchertype.TabIndex = 23;
			this.lblVouchertype.Text = "Voucher Type:";
			// 
			// txtVoucherType
			// 
			this.txtVoucherType.Enabled = false;
			this.txtVoucherType.Location = new System.Drawing.Point(291, 37);
			this.txtVoucherType.Name = "txtVoucherType";
			this.txtVoucherType.ReadOnly = true;
			this.txtVoucherType.Size = new System.Drawing.Size(74, 20);
			this.txtVoucherType.TabIndex = 22;
			// 
			// lblAccountingPeriod
			// 
			this.lblAccountingPeriod.AutoSize = true;
			this.lblAccountingPeriod.Location = new System.Drawing.Point(188, 21);
			this.lblAccountingPeriod.Name = "lblAccountingPeriod";
			this.lblAccountingPeriod.Size = new System.Drawing.Size(97, 13);
			this.lblAccountingPeriod.TabIndex = 21;
			this.lblAccountingPeriod.Text = "Accounting Period:";
			// 
			// txtAccountingPeriod
			// 
			this.txtAccountingPeriod.Enabled = false;
			this.txtAccountingPeriod.Location = new System.Drawing.Point(191, 37);
			this.txtAccountingPeriod.Name = "txtAccountingPeriod";
			this.txtAccountingPeriod.ReadOnly = true;
			this.txtAccountingPeriod.Size = new System.Drawing.Size(94, 20);
			this.txtAccountingPeriod.TabIndex = 20;
			// 
			// lblAccountingYear
			// 
			this.lblAccountingYear.AutoSize = true;
			this.lblAccountingYear.Location = new System.Drawing.Point(96, 21);
			this.lblAccountingYear.Name = "lblAccountingYear";
			this.lblAccountingYear.Size = new System.Drawing.Size(89, 13);
			this.lblAccountingYear.TabIndex = 19;
			this.lblAccountingYear.Text = "Accounting Year:";
			// 
			// txtAccountingYear
			// 
			this.txtAccountingYear.Enabled = false;
			this.txtAccountingYear.Location = new System.Drawing.Point(99, 37);
			this.txtAccountingYear.Name = "txtAccountingYear";
			this.txtAccountingYear.ReadOnly = true;
			this.txtAccountingYear.Size = new System.Drawing.Size(86, 20);
			this.txtAccountingYear.TabIndex = 18;
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(13, 21);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(54, 13);
			this.lblCompany.TabIndex = 17;
			this.lblCompany.Text = "Company:";
			// 
			// txtCompany
			// 
			this.txtCompany.Enabled = false;
			this.txtCompany.Location = new System.Drawing.Point(16, 37);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.ReadOnly = true;
			this.txtCompany.Size = new System.Drawing.Size(77, 20);
			this.txtCompany.TabIndex = 16;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Image = global::Weltador.Ledger.Client.Resources.save;
			this.btnSave.Location = new System.Drawing.Point(1051, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(83, 81);
			this.btnSave.TabIndex = 17;
			this.btnSave.Text = "Save";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.btnUpdateAllRows);
			this.groupBox3.Controls.Add(this.cmbPaymentMethod);
			this.groupBox3.Controls.Add(this.labelPaymentMethod);
			this.groupBox3.Controls.Add(this.txtDocumentDate);
			this.groupBox3.Controls.Add(this.labelDocumentDate);
			this.groupBox3.Controls.Add(this.txtDocumentNumber);
			this.groupBox3.Controls.Add(this.labelDocumentNumber);
			this.groupBox3.Controls.Add(this.txtDocumentTypeDescription);
			this.groupBox3.Controls.Add(this.labelDocumentTypeDesc);
			this.groupBox3.Controls.Add(this.cmbDocumentType);
			this.groupBox3.Controls.Add(this.labelDocumentType);
			this.groupBox3.Location = new System.Drawing.Point(12, 399);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(1125, 68);
			this.groupBox3.TabIndex = 18;
			this.groupBox3.TabStop = false;
			// 
			// btnUpdateAllRows
			// 
			this.btnUpdateAllRows.Location = new System.Drawing.Point(702, 31);
			this.btnUpdateAllRows.Name = "btnUpdateAllRows";
			this.btnUpdateAllRows.Size = new System.Drawing.Size(172, 23);
			this.btnUpdateAllRows.TabIndex = 10;
			this.btnUpdateAllRows.Text = "Fill All Rows";
			this.btnUpdateAllRows.UseVisualStyleBackColor = true;
			this.btnUpdateAllRows.Click += new System.EventHandler(this.btnUpdateAllRows_Click);
			// 
			// cmbPaymentMethod
			// 
			this.cmbPaymentMethod.FormattingEnabled = true;
			this.cmbPaymentMethod.Items.AddRange(new object[] {
            "",
            "Nakit",
            "Banka",
            "Çek",
            "Senet",
            "Kredi Kartı"});
			this.cmbPaymentMethod.Location = new System.Drawing.Point(566, 33);
			this.cmbPaymentMethod.Name = "cmbPaymentMethod";
			this.cmbPaymentMethod.Size = new System.Drawing.Size(121, 21);
			this.cmbPaymentMethod.TabIndex = 9;
			// 
			// labelPaymentMethod
			// 
			this.labelPaymentMethod.AutoSize = true;
			this.labelPaymentMethod.Location = new System.Drawing.Point(563, 16);
			this.labelPaymentMethod.Name = "labelPaymentMethod";
			this.labelPaymentMethod.Size = new System.Drawing.Size(90, 13);
			this.labelPaymentMethod.TabIndex = 8;
			this.labelPaymentMethod.Text = "Payment Method:";
			// 
			// txtDocumentDate
			// 
			this.txtDocumentDate.Location = new System.Drawing.Point(450, 34);
			this.txtDocumentDate.Name = "txtDocumentDate";
			this.txtDocumentDate.Size = new System.Drawing.Size(110, 20);
			this.txtDocumentDate.TabIndex = 7;
			// 
			// labelDocumentDate
			// 
			this.labelDocumentDate.AutoSize = true;
			this.labelDocumentDate.Location = new System.Drawing.Point(447, 17);
			this.labelDocumentDate.Name = "labelDocumentDate";
			this.labelDocumentDate.Size = new System.Drawing.Size(85, 13);
			this.labelDocumentDate.TabIndex = 6;
			this.labelDocumentDate.Text = "Document Date:";
			// 
			// txtDocumentNumber
			// 
			this.txtDocumentNumber.Location = new System.Drawing.Point(334, 34);
			this.txtDocumentNumber.Name = "txtDocumentNumber";
			this.txtDocumentNumber.Size = new System.Drawing.Size(110, 20);
			this.txtDocumentNumber.TabIndex = 5;
			// 
			// labelDocumentNumber
			// 
			this.labelDocumentNumber.AutoSize = true;
			this.labelDocumentNumber.Location = new System.Drawing.Point(331, 17);
			this.labelDocumentNumber.Name = "labelDocumentNumber";
			this.labelDocumentNumber.Size = new System.Drawing.Size(99, 13);
			this.labelDocumentNumber.TabIndex = 4;
			this.labelDocumentNumber.Text = "Document Number:";
			// 
			// txtDocumentTypeDescription
			// 
			this.txtDocumentTypeDescription.Location = new System.Drawing.Point(147, 34);
			this.txtDocumentTypeDescription.Name = "txtDocumentTypeDescription";
			this.txtDocumentTypeDescription.Size = new System.Drawing.Size(181, 20);
			this.txtDocumentTypeDescription.TabIndex = 3;
			// 
			// labelDocumentTypeDesc
			// 
			this.labelDocumentTypeDesc.AutoSize = true;
			this.labelDocumentTypeDesc.Location = new System.Drawing.Point(144, 17);
			this.labelDocumentTypeDesc.Name = "labelDocumentTypeDesc";
			this.labelDocumentTypeDesc.Size = new System.Drawing.Size(142, 13);
			this.labelDocumentTypeDesc.TabIndex = 2;
			this.labelDocumentTypeDesc.Text = "Document Type Description:";
			// 
			// cmbDocumentType
			// 
			this.cmbDocumentType.FormattingEnabled = true;
			this.cmbDocumentType.Items.AddRange(new object[] {
            "",
            "other",
            "invoice",
            "check",
            "receipt",
            "voucher"});
			this.cmbDocumentType.Location = new System.Drawing.Point(19, 34);
			this.cmbDocumentType.Name = "cmbDocumentType";
			this.cmbDocumentType.Size = new System.Drawing.Size(121, 21);
			this.cmbDocumentType.TabIndex = 1;
			// 
			// labelDocumentType
			// 
			this.labelDocumentType.AutoSize = true;
			this.labelDocumentType.Location = new System.Drawing.Point(16, 17);
			this.labelDocumentType.Name = "labelDocumentType";
			this.labelDocumentType.Size = new System.Drawing.Size(86, 13);
			this.labelDocumentType.TabIndex = 0;
			this.labelDocumentType.Text = "Document Type:";
			// 
			// dlgUpdateVoucherInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1149, 478);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = global::Weltador.Ledger.Client.Resources.ifsgib;
			this.MinimizeBox = false;
			this.Name = "dlgUpdateVoucherInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update Voucher Info";
			this.Load += new System.EventHandler(this.dlgEditVoucherType_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewVouchers)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGridView dataGridViewVouchers;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblVoucherNo;
		private System.Windows.Forms.TextBox txtVoucherNo;
		private System.Windows.Forms.Label lblVouchertype;
		private System.Windows.Forms.TextBox txtVoucherType;
		private System.Windows.Forms.Label lblAccountingPeriod;
		private System.Windows.Forms.TextBox txtAccountingPeriod;
		private System.Windows.Forms.Label lblAccountingYear;
		private System.Windows.Forms.TextBox txtAccountingYear;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCompany;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccountingYear;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccountingPeriod;
		private System.Windows.Forms.DataGridViewTextBoxColumn colVoucherType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colVoucherNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRowNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colVoucherDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccountMainDesc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccountSubId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAccountSubDesc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDetailComment;
		private System.Windows.Forms.DataGridViewComboBoxColumn colDocumentType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDocumentTypeDesc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDocumentNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDocumentDate;
		private System.Windows.Forms.DataGridViewComboBoxColumn colPaymentMethod;
		private System.Windows.Forms.DataGridViewTextBoxColumn colErrorMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn colObjid;
		private System.Windows.Forms.DataGridViewTextBoxColumn colObjversion;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtDocumentDate;
		private System.Windows.Forms.Label labelDocumentDate;
		private System.Windows.Forms.TextBox txtDocumentNumber;
		private System.Windows.Forms.Label labelDocumentNumber;
		private System.Windows.Forms.TextBox txtDocumentTypeDescription;
		private System.Windows.Forms.Label labelDocumentTypeDesc;
		private System.Windows.Forms.ComboBox cmbDocumentType;
		private System.Windows.Forms.Label labelDocumentType;
		private System.Windows.Forms.ComboBox cmbPaymentMethod;
		private System.Windows.Forms.Label labelPaymentMethod;
		private System.Windows.Forms.Button btnUpdateAllRows;
	}
}
