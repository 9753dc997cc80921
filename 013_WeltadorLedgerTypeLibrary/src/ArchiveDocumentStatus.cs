/*
 * Declares six archive document statuses, valued 0 (NotExists) through 5 (Failed).
 */
namespace Weltador.Ledger.TypeLibrary
{
    public enum ArchiveDocumentStatus
    {
        NotExists,
        Downloading,
        Waiting,
        Processing,
        Done,
        Failed
    }
}
