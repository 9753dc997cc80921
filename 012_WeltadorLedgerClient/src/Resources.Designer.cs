namespace Weltador.Ledger.Client {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Weltador.Ledger.Client.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account.
        /// </summary>
        internal static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accounting Period.
        /// </summary>
        internal static string AccountingPeriod {
            get {
                return ResourceManager.GetString("AccountingPeriod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accounting Year.
        /// </summary>
        internal static string AccountingYear {
            get {
                return ResourceManager.GetString("AccountingYear", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Amount.
        /// </summary>
        internal static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        internal static string CompanyText {
            get {
                return ResourceManager.GetString("CompanyText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Error.
        /// </summary>
        internal static string ControlError {
            get {
                return ResourceManager.GetString("ControlError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document Date.
        /// </summary>
        internal static string DocumentDate {
            get {
                return ResourceManager.GetString("DocumentDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document Number.
        /// </summary>
        internal static string DocumentNumber {
            get {
                return ResourceManager.GetString("DocumentNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document Type.
        /// </summary>
        internal static string DocumentType {
            get {
                return ResourceManager.GetString("DocumentType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document Type Description.
        /// </summary>
        internal static string DocumentTypeDesc {
            get {
                return ResourceManager.GetString("DocumentTypeDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fill All Rows.
        /// </summary>
        internal static string FillAllRows {
            get {
                return ResourceManager.GetString("FillAllRows", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login.
        /// </summary>
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Main Account.
        /// </summary>
        internal static string MainAccountDesc {
            get {
                return ResourceManager.GetString("MainAccountDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Payment Method.
        /// </summary>
        internal static string PaymentMethod {
            get {
                return ResourceManager.GetString("PaymentMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter your credentials.
        /// </summary>
        internal static string PleaseEnterYourCredentials {
            get {
                return ResourceManager.GetString("PleaseEnterYourCredentials", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quit.
        /// </summary>
        internal static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Row No.
        /// </summary>
        internal static string RowNo {
            get {
                return ResourceManager.GetString("RowNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string SaveText {
            get {
                return ResourceManager.GetString("SaveText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schematron Error.
        /// </summary>
        internal static string SchematronError {
            get {
                return ResourceManager.GetString("SchematronError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sub Account.
        /// </summary>
        internal static string SubAccountDesc {
            get {
                return ResourceManager.GetString("SubAccountDesc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update Voucher Info.
        /// </summary>
        internal static string UpdateVoucherInfo {
            get {
                return ResourceManager.GetString("UpdateVoucherInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated successfully..
        /// </summary>
        internal static string UpdatedSuccessfully {
            get {
                return ResourceManager.GetString("UpdatedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Voucher Date.
        /// </summary>
        internal static string VoucherDate {
            get {
                return ResourceManager.GetString("VoucherDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Voucher No.
        /// </summary>
        internal static string VoucherNo {
            get {
                return ResourceManager.GetString("VoucherNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Voucher Type.
        /// </summary>
        internal static string VoucherType {
            get {
                return ResourceManager.GetString("VoucherType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WELTADOR Ledger Application.
        /// </summary>
        internal static string WELTADORLedgerApplication {
            get {
                return ResourceManager.GetString("WELTADORLedgerApplication", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XSD Error.
        /// </summary>
        internal static string XSDError {
            get {
                return ResourceManager.GetString("XSDError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XSD Warning.
        /// </summary>
        internal static string XSDWarning {
            get {
                return ResourceManager.GetString("XSDWarning", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap ifsedefter {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ifsedefter", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap save {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("save", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Icon ifsgib {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ifsgib", resourceCulture)));
            }
        }
    }
}
