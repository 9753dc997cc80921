using System.Collections.Generic;

namespace Weltador.Ledger.TypeLibrary
{
    //With CompInfo object you collect named values of a company.
    public class CompInfo
    {
        /// <summary>
        /// A company's values are kept as free name and value pairs instead of fixed properties.
        /// </summary>
        public string CustomerNo { get; set; }

        public string Company { get; set; }

        public List<CompInfoValue> Values { get; set; }
    }

    /// <summary>
    /// A single named value of a company.
    /// </summary>
    public class CompInfoValue
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
