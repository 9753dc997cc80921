/*
 * Records one log message against a request; every field is a string.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredRequestLog : ResultType
    {
        public string RequestId { get; set; }
        public string LogId { get; set; }
        public string LogTime { get; set; }
        public string Message { get; set; }
    }
}
