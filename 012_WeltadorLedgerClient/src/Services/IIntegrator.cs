/*
 * Abstracts a document sender. GetTicket turns an identity, a username and a password into a
 * ticket string, and both send methods take that ticket as their first argument.
 */
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client.Services
{
    public interface IIntegrator
    {
        string IntegratorId { get; }
        bool IsTestAccount { get; }
        string GetTicket(string identity, string username, string password);
        void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument);
        void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument);
    }
}
