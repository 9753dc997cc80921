/*
 * A mutable value type of six public string fields. Assignment copies the struct, so a change made
 * to a copy does not reach the original.
 */
using Weltador.Ledger.TypeLibrary;
using System.Dynamic;

namespace Weltador.Ledger.Client.Validations
{
    public struct AuthenticationInfo
    {
        public string UniqueId;
        public string Identifier;
        public string Period;
        public string SignatureValue;
        public string SignatureValueOfSignature;
        public string CounterSignatureValue;
    }
}
