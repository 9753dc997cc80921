/*
 * Wraps a result list and an error message as public fields.
 */
using System.Collections.Generic;

namespace Weltador.Ledger.TypeLibrary
{
    public class ListType<T>
    {
        public List<T> ListResult;
        public string ErrorMessage;
    }
}
