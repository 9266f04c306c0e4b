/*
 * Lets services send HTTP requests through the IHttpClient interface while reusing HttpClient
 * itself. The constructor takes a handler and leaves it undisposed, so many short-lived clients
 * can share one connection pool. Each interface member is implemented explicitly and forwards its
 * arguments to the HttpClient member of the same name, so behaviour, exceptions and defaults are
 * those of HttpClient. AddHeader is the one addition.
 */
using System.Net.Http.Headers;
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Global;

/// <summary>
/// Implements the interface that allows the services to construct and send http requests
/// without requiring that the http request be for Jaldalia only
/// </summary>
public class ServiceHttpClient : HttpClient, IHttpClient
{
    /// <summary>
    /// Sends through the given handler and leaves it open when this client is disposed, so clients
    /// made one per call share its connections.
    /// </summary>
    public ServiceHttpClient(HttpMessageHandler handler) : base(handler, disposeHandler: false)
    {
    }

    /// <summary>
    /// TryAddWithoutValidation skips format checks, and its false result is dropped, so a rejected
    /// header is ignored without error. A second call with the same name adds another value instead
    /// of replacing the first. The header goes on every later request from this instance.
    /// </summary>
    public void AddHeader(string name, string value)
    {
        DefaultRequestHeaders.TryAddWithoutValidation(name, value);
    }

    #region Explicit Interface Impl.

    /// <summary>
    /// Exposed without a setter: callers change the collection in place, and it is the same
    /// instance the base class merges into each request.
    /// </summary>
    HttpRequestHeaders IHttpClient.DefaultRequestHeaders => DefaultRequestHeaders;

    /// <summary>
    /// Relative URIs passed to later calls resolve against this address. HttpClient throws
    /// InvalidOperationException if this, Timeout or MaxResponseContentBufferSize is set after the
    /// instance has started its first request, so set them before any call.
    /// </summary>
    Uri IHttpClient.BaseAddress { get => BaseAddress; set => BaseAddress = value; }

    long IHttpClient.MaxResponseContentBufferSize { get => MaxResponseContentBufferSize; set => MaxResponseContentBufferSize = value; }

    TimeSpan IHttpClient.Timeout { get => Timeout; set => Timeout = value; }

    /// <summary>
    /// Cancels only the requests started by this instance; other clients over the same handler are
    /// unaffected.
    /// </summary>
    void IHttpClient.CancelPendingRequests()
    {
        CancelPendingRequests();
    }

    /// <summary>
    /// Overloads without a token use CancellationToken.None, though Timeout still ends a request
    /// that runs too long.
    /// </summary>
    Task<HttpResponseMessage> IHttpClient.DeleteAsync(Uri requestUri, CancellationToken cancellationToken)
    {
        return DeleteAsync(requestUri, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.DeleteAsync(string requestUri, CancellationToken cancellationToken)
    {
        return DeleteAsync(requestUri, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.DeleteAsync(string requestUri)
    {
        return DeleteAsync(requestUri);
    }

    Task<HttpResponseMessage> IHttpClient.DeleteAsync(Uri requestUri)
    {
        return DeleteAsync(requestUri);
    }


    /// <summary>
    /// With the default completion option the whole body is buffered before the task completes,
    /// bounded by MaxResponseContentBufferSize. ResponseHeadersRead completes after the headers,
    /// leaving the caller to read and dispose the content.
    /// </summary>
    Task<HttpResponseMessage> IHttpClient.GetAsync(string requestUri)
    {
        return GetAsync(requestUri);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(string requestUri, HttpCompletionOption completionOption)
    {
        return GetAsync(requestUri, completionOption);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(string requestUri, HttpCompletionOption completionOption, CancellationToken cancellationToken)
    {
        return GetAsync(requestUri, completionOption, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(string requestUri, CancellationToken cancellationToken)
    {
        return GetAsync(requestUri, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(Uri requestUri)
    {
        return GetAsync(requestUri);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(Uri requestUri, HttpCompletionOption completionOption)
    {
        return GetAsync(requestUri, completionOption);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(Uri requestUri, HttpCompletionOption completionOption, CancellationToken cancellationToken)
    {
        return GetAsync(requestUri, completionOption, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.GetAsync(Uri requestUri, CancellationToken cancellationToken)
    {
        return GetAsync(requestUri, cancellationToken);
    }


    /// <summary>
    /// Unlike GetAsync, these helpers check the status code and throw HttpRequestException on a
    /// non-success response instead of returning it.
    /// </summary>
    Task<byte[]> IHttpClient.GetByteArrayAsync(string requestUri)
    {
        return GetByteArrayAsync(requestUri);
    }

    Task<byte[]> IHttpClient.GetByteArrayAsync(Uri requestUri)
    {
        return GetByteArrayAsync(requestUri);
    }
    /// <summary>
    /// The returned stream belongs to the caller, who must dispose it.
    /// </summary>
    Task<Stream> IHttpClient.GetStreamAsync(string requestUri)
    {
        return GetStreamAsync(requestUri);
    }

    Task<Stream> IHttpClient.GetStreamAsync(Uri requestUri)
    {
        return GetStreamAsync(requestUri);
    }

    Task<string> IHttpClient.GetStringAsync(string requestUri)
    {
        return GetStringAsync(requestUri);
    }

    Task<string> IHttpClient.GetStringAsync(Uri requestUri)
    {
        return GetStringAsync(requestUri);
    }

    Task<HttpResponseMessage> IHttpClient.PostAsync(string requestUri, HttpContent content)
    {
        return PostAsync(requestUri, content);
    }


    Task<HttpResponseMessage> IHttpClient.PostAsync(string requestUri, HttpContent content, CancellationToken cancellationToken)
    {
        return PostAsync(requestUri, content, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.PostAsync(Uri requestUri, HttpContent content)
    {
        return PostAsync(requestUri, content);
    }

    Task<HttpResponseMessage> IHttpClient.PostAsync(Uri requestUri, HttpContent content, CancellationToken cancellationToken)
    {
        return PostAsync(requestUri, content, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.PutAsync(string requestUri, HttpContent content)
    {
        return PutAsync(requestUri, content);
    }

    Task<HttpResponseMessage> IHttpClient.PutAsync(string requestUri, HttpContent content, CancellationToken cancellationToken)
    {
        return PutAsync(requestUri, content, cancellationToken);
    }

    Task<HttpResponseMessage> IHttpClient.PutAsync(Uri requestUri, HttpContent content)
    {
        return PutAsync(requestUri, content);
    }

    Task<HttpResponseMessage> IHttpClient.PutAsync(Uri requestUri, HttpContent content, CancellationToken cancellationToken)
    {
        return PutAsync(requestUri, content, cancellationToken);
    }

    /// <summary>
    /// A request message can be sent only once; passing the same instance again makes HttpClient
    /// throw InvalidOperationException.
    /// </summary>
    Task<HttpResponseMessage> IHttpClient.SendAsync(HttpRequestMessage request)
    {
        return SendAsync(request);
    }

    Task<HttpResponseMessage> IHttpClient.SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption)
    {
        return SendAsync(request, completionOption);
    }

    Task<HttpResponseMessage> IHttpClient.SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken)
    {
        return SendAsync(request, completionOption, cancellationToken);
    }
    #endregion
}
