/*
 * Message plus a success flag that may be null.
 */
namespace Jaldalia.Business.Models.ResponseModels
{
    public class ResponseResult
    {
        public string? Message { get; set; }

        public bool? Successful { get; set; }
    }
}
