/*
 * Pairs an error category string with the error text.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class ValidationError
    {
        public string ErrorType { get; set; }
        public string Error { get; set; }
    }
}
