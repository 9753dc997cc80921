/*
 * Pairs a ledger identifier with its description text.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredLedgerType
    {
        public string LedgerId { get; set; }
        public string Description { get; set; }
    }
}
