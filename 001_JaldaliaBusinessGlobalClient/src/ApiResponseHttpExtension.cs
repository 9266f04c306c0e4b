#region Global Usings
global using Microsoft.Extensions.Logging;
global using jsglbl = System.Text.Json;
global using js = System.Text.Json.JsonSerializer;
global using jsopt = System.Text.Json.JsonSerializerOptions;
global using jselm = System.Text.Json.JsonElement;
global using jsval = System.Text.Json.JsonValueKind;
#endregion

using System.Net.Http.Json;
using System.Text.Json;

using Jaldalia.Business.Global.Client.Exceptions;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client
{
    /// <summary>
    /// Provides extension methods for <see cref="HttpClient"/> to handle API responses.
    /// </summary>
    public static class ApiResponseHttpExtension
    {
        /// <summary>
        /// Sends a GET request to the specified URI and returns an <see cref="IApiResponse{TValue}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TValue}"/>.</returns>
        public static async Task<IApiResponse<TValue>> GetFromApiAsync<TValue>(this HttpClient client, string requestUri, CancellationToken cancellationToken = default)
        {
            // Transport failures and cancellation propagate as exceptions. Only a non-success
            // status code is turned into a failed result here.
            var resp = await client.GetAsync(requestUri, cancellationToken);

            // Any non-2xx status maps to the same generic message, and the response body is not
            // read, so server-supplied error text is discarded.
            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse<TValue>(requestUri, cancellationToken, resp);
        }

        /// <summary>
        /// Sends a GET request to the specified URI and returns an <see cref="IApiResponse{TValue}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="options">The JSON serializer options.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TValue}"/>.</returns>
        public static async Task<IApiResponse<TValue>> GetFromApiAsync<TValue>(this HttpClient client, string requestUri, JsonSerializerOptions? options, CancellationToken cancellationToken = default)
        {
            // The options argument is passed on to the parser and used for deserialization.
            var resp = await client.GetAsync(requestUri, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse<TValue>(requestUri, cancellationToken, resp, options);
        }

        /// <summary>
        /// Sends a POST request to the specified URI and returns an <see cref="IApiResponse{TResponse}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request content.</typeparam>
        /// <typeparam name="TResponse">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TResponse}"/>.</returns>
        public static async Task<IApiResponse<TResponse>> PostToApiAsync<TValue, TResponse>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
        {
            var resp = await client.PostAsJsonAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TResponse>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse<TResponse>(requestUri, cancellationToken, resp);
        }

        /// <summary>
        /// Sends a POST request with a file to the specified URI and returns an <see cref="IApiResponse"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content (file).</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse"/>.</returns>
        public static async Task<IApiResponse> PostFileToApiAsync<TValue>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
            where TValue : HttpContent
        {
            // The caller's HttpContent, for example multipart form data, is sent as-is. Ownership
            // and disposal of it stay with the caller.
            var resp = await client.PostAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse(cancellationToken, resp);
        }

        /// <summary>
        /// Sends a POST request with a file to the specified URI and returns an <see cref="IApiResponse{TResponse}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request content.</typeparam>
        /// <typeparam name="TResponse">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content (file).</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TResponse}"/>.</returns>
        public static async Task<IApiResponse<TResponse>> PostFileToApiAsync<TValue, TResponse>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
            where TValue : HttpContent
            where TResponse : IMessageResponse
        {
            // The response type must implement IMessageResponse so its own Message can be copied
            // onto the envelope. The body is read as a bare TResponse, never as an envelope.
            var resp = await client.PostAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TResponse>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            var json = await resp.Content.ReadAsStringAsync(cancellationToken);

            // Default serializer options are used, so matching is case-sensitive. Deserialization
            // errors are not caught here and propagate as JsonException to the caller.
            var result = jsglbl::JsonSerializer.Deserialize<TResponse>(json);

            if (result != null)
            {
                return new ApiResponse<TResponse>()
                {
                    Successful = true,
                    Result = result,

                    Message = result.Message
                };
            }

            // Reached when the body is the JSON literal null.
            return new ApiResponse<TResponse>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
        }

        /// <summary>
        /// Sends a POST request to the specified URI and returns an <see cref="IApiResponse{TValue}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request and response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TValue}"/>.</returns>
        public static async Task<IApiResponse<TValue>> PostToApiAsync<TValue>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
        {
            var resp = await client.PostAsJsonAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            // Posts TValue and expects the reply in the same TValue type, through the
            // envelope-only parser.
            return await ParseResponse<TValue>(cancellationToken, resp);
        }

        /// <summary>
        /// Sends a PUT request to the specified URI and returns an <see cref="IApiResponse{TResponse}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request content.</typeparam>
        /// <typeparam name="TResponse">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TResponse}"/>.</returns>
        public static async Task<IApiResponse<TResponse>> PutToApiAsync<TValue, TResponse>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
        {
            var resp = await client.PutAsJsonAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TResponse>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse<TResponse>(requestUri, cancellationToken, resp);
        }

        /// <summary>
        /// Sends a PUT request to the specified URI and returns an <see cref="IApiResponse"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the request content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="value">The request content.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse"/>.</returns>
        public static async Task<ApiResponse> PutToApiAsync<TValue>(this HttpClient client, string requestUri, TValue value, CancellationToken cancellationToken = default)
        {
            var resp = await client.PutAsJsonAsync(requestUri, value, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse(cancellationToken, resp);
        }

        /// <summary>
        /// Sends a DELETE request to the specified URI and returns an <see cref="IApiResponse{TValue}"/>.
        /// </summary>
        /// <typeparam name="TValue">The type of the response content.</typeparam>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse{TValue}"/>.</returns>
        public static async Task<IApiResponse<TValue>> DeleteToApiAsync<TValue>(this HttpClient client, string requestUri, CancellationToken cancellationToken = default)
        {
            var resp = await client.DeleteAsync(requestUri, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse<TValue>(requestUri, cancellationToken, resp);
        }

        /// <summary>
        /// Sends a DELETE request to the specified URI and returns an <see cref="IApiResponse"/>.
        /// </summary>
        /// <param name="client">The HTTP client.</param>
        /// <param name="requestUri">The request URI.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An <see cref="IApiResponse"/>.</returns>
        public static async Task<ApiResponse> DeleteToApiAsync(this HttpClient client, string requestUri, CancellationToken cancellationToken = default)
        {
            var resp = await client.DeleteAsync(requestUri, cancellationToken);

            if (!resp.IsSuccessStatusCode)
            {
                return new ApiResponse() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
            }

            return await ParseResponse(cancellationToken, resp);
        }


        /// <summary>
        /// Two-stage parse. If the body looks like an ApiResponse envelope, it is deserialized as
        /// one. Otherwise it is read as a bare TValue and wrapped as a successful result. A null
        /// bare value (for example a body of "null") yields the generic failure instead of a
        /// success with no data.
        /// </summary>
        private static async Task<IApiResponse<TValue>> ParseResponse<TValue>(string requestUri, CancellationToken cancellationToken, HttpResponseMessage resp, JsonSerializerOptions? options = null)
        {
            var json = await resp.Content.ReadAsStringAsync(cancellationToken);

            try
            {
                // JsonIsApiResponse returns false for any body that is not parseable JSON, so
                // malformed bodies fall through to the bare TValue branch. That branch then throws
                // JsonException, which the catch below handles.
                if (json.JsonIsApiResponse())
                {
                    // The envelope check matches the exact property names "Successful" and
                    // "Message". It does not look at the payload's shape, so a mismatched Result
                    // type throws here and lands in the JsonException catch.
                    return jsglbl::JsonSerializer.Deserialize<ApiResponse<TValue>>(json, options)!;
                }
                else
                {
                    var value = jsglbl::JsonSerializer.Deserialize<TValue>(json, options);

                    if (value is null)
                    {
                        return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
                    }

                    return new ApiResponse<TValue>() { Successful = true, Result = value };
                }
            }
            catch (jsglbl::JsonException jex)
            {
                if (json.JsonIsApiResponse())
                {
                    throw new ApiDataTypeMismatchException(typeof(ApiResponse<TValue>), requestUri, jex);
                }

                try
                {
                    var val = jsglbl::JsonSerializer.Deserialize<TValue>(json, options);

                    if (val is not null)
                    {
                        return new ApiResponse<TValue>() { Successful = true, Result = val };
                    }
					
					return new ApiResponse<TValue>() { Successful = false, Message = "An unknown error has occurred. Please try again later." };
                }
                catch (Exception ex)
                {
                    throw new ApiDataTypeMismatchException(typeof(ApiResponse<TValue>), requestUri, ex);
                }
            }
            catch (Exception ex)
            {
                throw new ApiDataTypeMismatchException(typeof(ApiResponse<TValue>), requestUri, ex);
            }
        }

        /// <summary>
        /// Used for calls that return no typed data. A missing or unreadable envelope never throws.
        /// It yields a result whose success mirrors the HTTP status, which callers reach only after
        /// the status check, so in practice the result is Successful with an empty message.
        /// </summary>
        private static async Task<ApiResponse> ParseResponse(CancellationToken cancellationToken, HttpResponseMessage resp)
        {
            try
            {
                var response = await resp.Content.ReadFromJsonAsync<ApiResponse>(cancellationToken: cancellationToken);

                return response ?? new ApiResponse()
                {
                    Successful = resp.IsSuccessStatusCode,
                    Message = resp.IsSuccessStatusCode ? string.Empty : "An unknown error has occurred. Please try again later."
                };
            }
            catch (JsonException)
            {
                // Bodies that are not valid JSON, such as an empty body from a 204 reply, are
                // treated as success because the status was already checked. Other exceptions are
                // not caught here.
                return new ApiResponse()
                {
                    Successful = resp.IsSuccessStatusCode,
                    Message = resp.IsSuccessStatusCode ? string.Empty : "An unknown error has occurred. Please try again later."
                };
            }
        }

        /// <summary>
        /// Unlike the overload that takes requestUri, this one expects the body to be an
        /// ApiResponse envelope. A bare TValue body has no "Result" property, so it deserializes to
        /// an envelope with default values rather than being wrapped.
        /// </summary>
        private static async Task<ApiResponse<TValue>> ParseResponse<TValue>(CancellationToken cancellationToken, HttpResponseMessage resp)
        {
            try
            {
                var response = await resp.Content.ReadFromJsonAsync<ApiResponse<TValue>>(cancellationToken: cancellationToken);

                return response ?? new ApiResponse<TValue>()
                {
                    Successful = resp.IsSuccessStatusCode,
                    Message = resp.IsSuccessStatusCode ? string.Empty : "An unknown error has occurred. Please try again later."
                };
            }
            catch (JsonException)
            {
                return new ApiResponse<TValue>()
                {
                    Successful = resp.IsSuccessStatusCode,
                    Message = resp.IsSuccessStatusCode ? string.Empty : "An unknown error has occurred. Please try again later."
                };
            }
        }

        /// <summary>
        /// Returns true only when the root is an object whose "Successful" member is a JSON
        /// boolean. "Message" may be absent, but if present it must be a string or null. For
        /// example, {"Successful":true} is true, {"Successful":"yes"} is false, and [1,2] is false.
        /// </summary>
        private static bool JsonIsApiResponse(this string json)
        {
            try
            {
                using var doc = jsglbl::JsonDocument.Parse(json);

                var root = doc.RootElement;

                if (root.ValueKind != jsglbl::JsonValueKind.Object)
                {
                    return false;
                }

                // Property lookup is case-sensitive, so an envelope serialized as "successful" is
                // not recognised and is treated as a bare TValue.
                if (!root.TryGetProperty("Successful", out var successProp) ||
                    successProp.ValueKind != jsglbl::JsonValueKind.True && successProp.ValueKind != jsglbl::JsonValueKind.False)
                {
                    return false;
                }

                if (root.TryGetProperty("Message", out var messageProp) &&
                    messageProp.ValueKind != jsglbl::JsonValueKind.String && messageProp.ValueKind != jsglbl::JsonValueKind.Null)
                {
                    return false;
                }

                return true;
            }
            catch (JsonException)
            {
                // Unparseable text counts as "not an envelope" rather than propagating, so the
                // caller gets one consistent path into its catch.
                return false;
            }
        }
    }
}
