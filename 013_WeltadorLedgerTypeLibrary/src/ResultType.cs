/*
 * Base type for the library's result objects, giving each subclass an error message and an object
 * id and version. Each property reads and writes its own private field with no checks, so null
 * passes through unchanged.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class ResultType
    {
        private string _ErrorMessage;
        private string _Objid;
        private string _Objversion;

        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
            }
        }

        public string Objid
        {
            get
            {
                return _Objid;
            }
            set
            {
                _Objid = value;
            }
        }

        public string Objversion
        {
            get
            {
                return _Objversion;
            }
            set
            {
                _Objversion = value;
            }
        }             
    }
}
