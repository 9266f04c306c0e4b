/*
 * One person linked to a claim set: their role as text, optional report and event dates, an email
 * address and nested contact details.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using System;

public class ClaimSetPersonResponse
{
    public string ClaimSetPersonType { get; set; }

    public DateTime? DateClaimReported { get; set; }

    public DateTime? DateOfEvent { get; set; }

    public string Email { get; set; }

    public PersonResponse Person { get; set; }
}
