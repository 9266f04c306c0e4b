using System;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    /// <summary>
    /// Employee lookup by SSN and date of birth.
    /// </summary>
    public class EmployerEmployeeSearchRequest
    {
        public string? Ssn { get; set; }
        public DateTime? DateOfBirth { get; set; }
    }
}
