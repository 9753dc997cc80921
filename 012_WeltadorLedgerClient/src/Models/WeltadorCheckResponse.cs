namespace Weltador.Ledger.Client.Models
{
    /// <summary>
    /// The licence server's answer to a company's licence check.
    /// </summary>
    public class WeltadorCheckResponse
    {
        public bool Success { get; set; }
    }
}
