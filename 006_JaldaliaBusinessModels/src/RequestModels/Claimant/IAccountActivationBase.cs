/*
 * Base contract for activation requests, carrying an optional LetterCode.
 */
namespace Jaldalia.Business.Models.RequestModels.Claimant;

public interface IAccountActivationBase
{
    string? LetterCode { get; set; }
}
