/*
 * Declares two integration kinds, Database (value 0) and WebService (value 1).
 */
namespace Weltador.Ledger.TypeLibrary
{
    public enum IntegrationTypeEnum
    {
        Database,
        WebService
    }
}
