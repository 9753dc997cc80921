/*
 * Declares two authentication modes, Oracle (value 0) and Ldap (value 1).
 */
namespace Weltador.Ledger.TypeLibrary
{
    public enum AuthenticationModeEnum
    {
        Oracle,
        Ldap
    }
}
