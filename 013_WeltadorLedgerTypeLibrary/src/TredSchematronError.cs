/*
 * Pairs an error identifier with its message, both held as strings.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredSchematronError : ResultType
    {
        public string ErrorId { get; set; }
        public string Message { get; set; }
    }
}
