/*
 * Wraps an HTTP file repository: RepositoryService reads and validates the Repository endpoint
 * once, then each of its properties hands out a RepositoryTypeService bound to one repository
 * type. That type service builds request URLs by string concatenation as endpoint, type name, then
 * an escaped id. It downloads with GET, saves with a multipart POST and archives with PUT. Every
 * call maps the HTTP status to Successful, puts the error body in Message on failure, and has a
 * synchronous wrapper via AsyncHelper.RunSync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services
{
    public class RepositoryService : IRepositoryService, IJaldaliaService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        private string _repositoryServiceEndpoint;

        public RepositoryService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            ConfigureService();
        }

        public void ConfigureService()
        {
            _repositoryServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Repository);

            if (string.IsNullOrEmpty(_repositoryServiceEndpoint))
            {
                throw new ArgumentNullException(nameof(_repositoryServiceEndpoint),
                    "{0} does not have a valid value. Please ensure it is properly configured.");
            }
        }

        /// <summary>
        /// Each property read builds a new RepositoryTypeService; the constructor only stores
        /// values, so this is cheap and instances share nothing but the configuration object.
        /// </summary>
        public IRepositoryTypeService Attachments =>
            new RepositoryTypeService(_config, _repositoryServiceEndpoint, RepositoryType.Attachments);

        public IRepositoryTypeService IncompleteDocument => new RepositoryTypeService(_config,
            _repositoryServiceEndpoint, RepositoryType.IncompleteDocument);

        public IRepositoryTypeService Kofax =>
            new RepositoryTypeService(_config, _repositoryServiceEndpoint, RepositoryType.Kofax);

        public IRepositoryTypeService Validator =>
            new RepositoryTypeService(_config, _repositoryServiceEndpoint, RepositoryType.Validator);

        public IRepositoryTypeService CustomCarrierDocuments =>
            new RepositoryTypeService(_config, _repositoryServiceEndpoint, RepositoryType.CustomCarrierDocuments);
    }

    /// <summary>
    /// Bound to one repository type for its whole life. The endpoint string is joined directly to
    /// Type, so an endpoint ending in /repo/ gives /repo/Attachments, while one without the
    /// trailing slash runs the two together.
    /// </summary>
    internal class RepositoryTypeService : IRepositoryTypeService
    {
        private readonly string _repositoryServiceEndpoint;
        private readonly IJaldaliaServiceConfiguration _config;
        public RepositoryType Type { get; }

        public RepositoryTypeService(IJaldaliaServiceConfiguration configuration, string repositoryServiceEndpoint,
            RepositoryType repository)
        {
            _config = configuration;
            _repositoryServiceEndpoint = repositoryServiceEndpoint;
            Type = repository;
        }

        /// <summary>
        /// Try to download a file from the repository
        /// </summary>
        /// <param name="id">Can be a file id or path</param>
        public async Task<ServiceResponse<IRepositoryFile>> GetFileAsync(string id)
        {
            using var client = _config.GetHttpClient();
            // EscapeDataString keeps a path-like id in one segment: a/b.pdf is sent as a%2Fb.pdf
            // after the type name.
            var response = await client.GetAsync($"{_repositoryServiceEndpoint}{Type}/{Uri.EscapeDataString(id)}");
            // On success Message is null and Data carries the response stream. On failure Message
            // is the body text and Data still exists with a null stream, so file name and content
            // type are read from the headers in both cases.
            return new ServiceResponse<IRepositoryFile>
            {
                Successful = response.IsSuccessStatusCode, Message =
                    response.IsSuccessStatusCode
                        ? null
                        : await response.Content.ReadAsStringAsync(),
                Data = new RepoFile
                {
                    InputStream = response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null,
                    FileName = response.Content.Headers.ContentDisposition?.FileName,
                    ContentType = response.Content.Headers.ContentType?.ToString()
                }
            };
        }

        /// <summary>
        /// Identical request, but Data is created as the caller's own T, which must be
        /// constructible with no arguments and have settable InputStream, FileName and ContentType.
        /// </summary>
        public async Task<ServiceResponse<T>> GetFileAsync<T>(string id) where T : IRepositoryFile, new()
        {
            using var client = _config.GetHttpClient();
            var response = await client.GetAsync($"{_repositoryServiceEndpoint}{Type}/{Uri.EscapeDataString(id)}");
            return new ServiceResponse<T>
            {
                Successful = response.IsSuccessStatusCode, Message =
                    response.IsSuccessStatusCode
                        ? null
                        : await response.Content.ReadAsStringAsync(),
                Data = new T
                {
                    InputStream = response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null,
                    FileName = response.Content.Headers.ContentDisposition?.FileName,
                    ContentType = response.Content.Headers.ContentType?.ToString()
                }
            };
        }

        public async Task<ServiceResponse<string>> SaveFileAsync(IRepositoryFile file, bool archive = false)
        {
            using var client = _config.GetHttpClient();
            // Rewinds so the whole stream is uploaded even if it was read earlier; this needs a
            // seekable stream, since setting Position on one that is not seekable throws
            // NotSupportedException.
            file.InputStream.Position = 0;
            // The file goes in a single multipart part named file, with its FileName as the part's
            // file name.
            var content = new MultipartFormDataContent
            {
                {new StreamContent(file.InputStream), "file", file.FileName}
            };
            var builder = new UriBuilder($"{_repositoryServiceEndpoint}{Type}");
            // Optional parameters are collected in a fixed order; with AttachmentId 5 and archive
            // true the query becomes attachmentId=5&archive=true.
            var queryStrings = new List<string>();
            if (file.AttachmentId != null)
            {
                queryStrings.Add($"attachmentId={file.AttachmentId}");
            }
            if (!string.IsNullOrEmpty(file.AttachmentName))
            {
                // The attachment name is escaped as a query value.
                queryStrings.Add($"attachmentName={Uri.EscapeDataString(file.AttachmentName)}");
            }
            if (archive)
            {
                queryStrings.Add("archive=true");
            }
            // Query is only assigned when something was added, so otherwise the URL has no
            // question mark.
            if (queryStrings.Any())
            {
                builder.Query = string.Join("&", queryStrings);
            }
            var response = await client.PostAsync(builder.Uri, content);
            // On success the response body text is returned as Data with a null Message; on
            // failure the same body becomes Message instead.
            return new ServiceResponse<string>
            {
                Successful = response.IsSuccessStatusCode, Message =
                    response.IsSuccessStatusCode
                        ? null
                        : await response.Content.ReadAsStringAsync(),
                Data = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null
            };
        }

        public async Task<ServiceResponse<string>> ArchiveFileAsync(string id)
        {
            using var client = _config.GetHttpClient();
            // The archive request is a PUT to the file's own URL plus /Archive with an empty
            // string body; results map as in SaveFileAsync.
            var response = await client.PutAsync($"{_repositoryServiceEndpoint}{Type}/{Uri.EscapeDataString(id)}/Archive", new StringContent(string.Empty));
            return new ServiceResponse<string>
            {
                Successful = response.IsSuccessStatusCode, Message =
                    response.IsSuccessStatusCode
                        ? null
                        : await response.Content.ReadAsStringAsync(),
                Data = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null
            };
        }
        
        /// <summary>
        /// Synchronous wrappers. RunSync starts each task on the thread pool.
        /// </summary>
        public ServiceResponse<IRepositoryFile> GetFile(string id)
        {
            return AsyncHelper.RunSync(() => GetFileAsync(id));
        }

        public ServiceResponse<string> SaveFile(IRepositoryFile file, bool archive = false)
        {
            return AsyncHelper.RunSync(() => SaveFileAsync(file, archive));
        }

        public ServiceResponse<T> GetFile<T>(string id) where T : IRepositoryFile, new()
        {
            return AsyncHelper.RunSync(() => GetFileAsync<T>(id));
        }

        public ServiceResponse<string> ArchiveFile(string id)
        {
            return AsyncHelper.RunSync(() => ArchiveFileAsync(id));
        }
    }
}
