/*
 * Shared reply shape: a success flag and optional message. The generic form adds a typed Result
 * that may be null.
 */
namespace Jaldalia.Business.Models.ResponseModels
{
    public class ApiResponse : IApiResponse, IMessageResponse
    {
        public bool Successful { get; set; }

        public string? Message { get; set; }
    }

    public class ApiResponse<T> : ApiResponse, IApiResponse<T>
    {
        public T? Result { get; set; }
    }
}
