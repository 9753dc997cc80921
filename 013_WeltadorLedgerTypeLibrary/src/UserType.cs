/*
 * Holds a user's identity, authentication settings and role, together with the companies listed as
 * valid and the one selected.
 */
using System.Collections.Generic;

namespace Weltador.Ledger.TypeLibrary
{
    public class UserType : ResultType
    {
        public AuthenticationType Authentication { get; set; }
        public string Identity { get; set; }
        public string Description { get; set; }
        public UserRoleEnum UserRole { get; set; }
        public TredCompanyInfo SelectedCompany { get; set; }
        public List<TredCompanyInfo> ValidCompanies { get; set; }

        /// <summary>
        /// Any role other than Administrator shows as Resources.EndUser, including values cast from
        /// undefined integers.
        /// </summary>
        public string UserRoleText
        {
            get
            {
                switch (this.UserRole)
                {
                    case UserRoleEnum.Administrator: return Resources.Administrator;
                    case UserRoleEnum.EndUser: 
                    default: return Resources.EndUser;
                }
            }
        }
    }
}
