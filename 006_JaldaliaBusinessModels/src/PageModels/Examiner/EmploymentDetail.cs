/*
 * Adds Required to four employment fields by redeclaring them. EmployeeHireDate still reads
 * EmpHireDate, but the other three are new auto-properties that hide the base ones. Values set
 * through an EmployeeDetail reference are not seen here.
 */
using Jaldalia.Business.Utilities.Extensions;
using System;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class EmploymentDetail : EmployeeDetail
    {
        [Required]
        public DateTime? EmployeeHireDate
        {
            get => DateTime.TryParse(EmpHireDate, out var date) ? date : null;
            set => EmpHireDate = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        [Required]
        public string? GroupPolicyHolderEmployerName { get; set; }
        [Required]
        public DateTime? EffDt { get; set; }
        [Required]
        public string? JobClassification { get; set; }
    }
}
