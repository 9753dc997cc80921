/*
 * A serializable exception whose extra constructors fold a title, and optionally parameter values,
 * into the message after a line break.
 */
using System;

namespace Weltador.Ledger.TypeLibrary {
    [Serializable]
    public class TrException : System.Exception {
        public TrException() { }
        public TrException(string message) : base(message) { }
        public TrException(string message, System.Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The message comes first, then the bracketed title on its own line: title "Load" and
        /// message "failed" give "failed\n[Load]".
        /// </summary>
        public TrException(string title, string message) : base(String.Format("{1}\n[{0}]", title, message)) { }
        public TrException(string title, string message, System.Exception innerException) : base(String.Format("{1}\n[{0}]", title, message), innerException) { }
        /// <summary>
        /// Parameter values go in parentheses after the title, giving for example
        /// "failed\n[Load(x=1)]".
        /// </summary>
        public TrException(string title, string paramvalues, string message) : base(String.Format("{2}\n[{0}({1})]", title, paramvalues, message)) { }
        public TrException(string title, string paramvalues, string message, System.Exception innerException) : base(String.Format("{2}\n[{0}({1})]", title, paramvalues, message), innerException) { }
    }
}
