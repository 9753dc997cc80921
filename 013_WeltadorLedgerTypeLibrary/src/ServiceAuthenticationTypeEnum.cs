/*
 * Declares Basic (0) and OpenID (1); the trailing comma adds no member.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public enum ServiceAuthenticationTypeEnum
    {
        Basic,
        OpenID,
    }
}
