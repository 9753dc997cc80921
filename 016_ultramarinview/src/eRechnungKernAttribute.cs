using System.Web.Script.Serialization;

namespace ultramarinview
{
    /// <summary>
    /// The core fields of an e-invoice that the batch transformation writes as JSON.
    /// </summary>
    public class eRechnungKernAttribute
    {
        public string BT_1_Invoice_number { get; set; }
        public string BT_115_Amount_due_for_payment { get; set; }
        public string BT_84_Payment_account_identifier { get; set; }
        public string BT_85_Payment_account_name { get; set; }

        public string toJson()
        {
            return new JavaScriptSerializer().Serialize(this);
        }
    }
}
