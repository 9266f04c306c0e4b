/*
 * Records the outcome of importing one claim for an insurance agency: the person's name and claim
 * id, the process date and type, the document type, and the admin and specialist caseworkers by
 * id, name and lookup. Nullable fields then track success, any error text, reporting and its date,
 * and whether a task was due, was created, when, and under what new id.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class TrackImport
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ClaimId { get; set; }
        public int InsuranceAgencyId { get; set; }
        public DateTime ProcessDate { get; set; }
        public int? LwAdminCaseworkerId { get; set; }
        public int? BenefitSpecialistCaseworkerId { get; set; }
        public string LwAdminName { get; set; }
        public string BenefitSpecialistName { get; set; }
        public string BenefitSpecialistLookup { get; set; }
        public string DocumentType { get; set; }
        public string ProcessType { get; set; }
        public bool? LwAdded { get; set; }
        public bool? ProcessSuccess { get; set; }
        public int? ClaimantLoginAccountId { get; set; }
        public string ErrorMessage { get; set; }
        public bool? Reported { get; set; }
        public DateTime? ReportedDate { get; set; }
        public int? LifeWaiverTaskIdToCreate { get; set; }
        public bool? WasLifeWaiverTaskCreated { get; set; }
        public DateTime? LifeWaiverTaskCreatedDate { get; set; }
        public int? ClaimantLifeWaiverTaskIdCreated { get; set; }
    }
}
