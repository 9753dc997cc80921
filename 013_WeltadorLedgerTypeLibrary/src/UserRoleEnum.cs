/*
 * Declares Administrator (0) and EndUser (1); the trailing comma adds no member.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public enum UserRoleEnum
    {
        Administrator,
        EndUser,
    }
}
