/*
 * Holds an error body with a timestamp as text, a numeric status, an error label, a message and a
 * path.
 */
using System.Text.Json;

namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
    public class ErrorResponse
    {
        public string Timestamp { get; set; }
        public int Status { get; set; }
        public string Error { get; set; }
        public string Message { get; set; }
        public string Path { get; set; }
    }
}
