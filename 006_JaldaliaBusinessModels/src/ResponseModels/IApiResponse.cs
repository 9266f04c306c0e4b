/*
 * API response contracts: a success flag with a message, and a generic variant adding a covariant
 * Result.
 */
namespace Jaldalia.Business.Models.ResponseModels;

public interface IApiResponse : IMessageResponse
{
    bool Successful { get; }
}

public interface IApiResponse<out T> : IApiResponse, IMessageResponse
{
    T Result { get; }
}
