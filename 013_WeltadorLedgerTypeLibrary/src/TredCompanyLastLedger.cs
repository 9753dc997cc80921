namespace Weltador.Ledger.TypeLibrary
{
    //With TredCompanyLastLedger object you collect last e-ledger information in customer installation.
    public class TredCompanyLastLedger
    {
        /// <summary>
        /// This is customer no for installation.
        /// </summary>
        public  string CustomerNo { get; set; }
        
        /// <summary>
        /// This is a installation path.
        /// </summary>        
        public string InsallationPath { get; set; }

        /// <summary>
        /// This is a company code.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// This is a company name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This is an association no of company.
        /// </summary>
        public string AssociationNo { get; set; }

        /// <summary>
        /// This is an creation date of last e-ledger.
        /// </summary>
        public  string LastDate { get; set; }        
    }
}
