/*
 * Contract for any response that exposes an optional message string.
 */
namespace Jaldalia.Business.Models.ResponseModels;

public interface IMessageResponse
{
    string? Message { get; }
}
