/*
 * Defines a caseworker group with a validated name, a type and its members; the constructor starts
 * Caseworkers as an empty list so it is not null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class CaseworkerGroup
    {
        public CaseworkerGroup()
        {
            Caseworkers = new List<Caseworker>();
        }

        public long CaseworkerGroupId { get; set; }

        /// <summary>
        /// Names of 2 to 30 letters, digits or spaces pass: "Team 1" passes, while "A" and "Team-1"
        /// fail. A null name passes both attributes.
        /// </summary>
        [StringLength(30, ErrorMessage = "The group name must be between 2 and 30 characters.", MinimumLength = 2)]
        [RegularExpression("^[a-zA-Z0-9 ]+$", ErrorMessage = "Only Letters and Numbers are allowed")]
        public string GroupName { get; set; }
        public List<Caseworker> Caseworkers { get; set; }
        public int GroupTypeId { get; set; }
        public int InsuranceAgencyId { get; set; }
        public virtual GroupType GroupType { get; set; }
        public string GroupTypeDescription { get; set; }
    }
}
