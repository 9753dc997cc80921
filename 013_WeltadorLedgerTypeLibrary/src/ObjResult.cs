/*
 * Holds an object id and version pair, without ResultType's error message.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class ObjResult
    {
        public string Objid { get; set; }

        public string Objversion { get; set; }
    }
}
