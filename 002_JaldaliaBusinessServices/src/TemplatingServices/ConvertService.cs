/*
 * Converts a file to PDF by posting it as multipart form data to Convert/ToPdf on the Templating
 * endpoint. The path and byte array overloads wrap their input in a stream and call the stream
 * overload. That overload uploads the stream under field files, parses the reply as a
 * ServiceResponse of bytes and returns the PDF bytes with a message.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.TemplatingServices
{
    public class ConvertService : IConvertService
    {
        private readonly IJaldaliaServiceConfiguration _config;
        private string _templateServiceEndpoint;

        public ConvertService(IJaldaliaServiceConfiguration configuration)
        {
            _config = configuration;
            ConfigureService();
        }

        private void ConfigureService()
        {
            _templateServiceEndpoint = _config.GetServiceEndpoint(JaldaliaServices.Templating);

            if (string.IsNullOrEmpty(_templateServiceEndpoint))
            {
                throw new ArgumentNullException(
                    $"{nameof(_templateServiceEndpoint)} does not have a valid value. Please ensure it is properly configured.");
            }
        }

        public ServiceResponse<byte[]> ToPdf(string filePath)
        {
            return AsyncHelper.RunSync(() => ToPdfAsync(filePath));
        }

        public ServiceResponse<byte[]> ToPdf(byte[] fileBytes, string fileName)
        {
            return AsyncHelper.RunSync(() => ToPdfAsync(fileBytes, fileName));
        }
        public ServiceResponse<byte[]> ToPdf(Stream stream, string fileName)
        {
            return AsyncHelper.RunSync(() => ToPdfAsync(stream, fileName));
        }
        public async Task<ServiceResponse<byte[]>> ToPdfAsync(string filePath)
        {
            // Only the file name is sent, such as q1.docx from reports/q1.docx; the directory
            // stays local.
            return await ToPdfAsync(File.OpenRead(filePath), Path.GetFileName(filePath));
        }

        public async Task<ServiceResponse<byte[]>> ToPdfAsync(byte[] fileBytes, string fileName)
        {
            return await ToPdfAsync(new MemoryStream(fileBytes), fileName);
        }
        
        public async Task<ServiceResponse<byte[]>> ToPdfAsync(Stream stream, string fileName)
        {
            // Disposing this content also disposes its StreamContent and the stream inside it, so
            // a stream passed to the stream overload can't be used after the call.
            using var content = new MultipartFormDataContent
            {
                CreateFileContent(stream, fileName, "application/octet-stream"),
            };

            using var httpClient = _config.GetHttpClient();

            // The route is resolved against the base URI, so the Templating endpoint needs a
            // trailing slash to keep its last segment before Convert/ToPdf.
            if (!Uri.TryCreate(new Uri(_templateServiceEndpoint), $"Convert/ToPdf", out var uri))
            {
                throw new ArgumentNullException(
                    "serviceEndPoint does not have a valid endpoint value. Please ensure it is properly configured.");
            }

            var response = await httpClient.PostAsync(uri, content);
            var stringdata = await response.Content.ReadAsStringAsync();
            ServiceResponse<byte[]> data;
            // A body that Deserialize throws on is treated as no data, not as an error.
            try
            {
                data = _config.Deserialize<ServiceResponse<byte[]>>(stringdata);
            }
            catch (Exception)
            {
                data = null;
            }

            // Successful needs both a success status and parsed data, and Message falls back to
            // the HTTP reason phrase, so a 500 with an unparseable body yields Successful false
            // and Message Internal Server Error.
            return new ServiceResponse<byte[]>
            {
                Successful = response.IsSuccessStatusCode && data != null,
                Data = data?.Data,
                Message = data?.Message ?? response.ReasonPhrase
            };
        }
        
        /// <summary>
        /// Rewinds the stream, so callers must pass a seekable one, and labels the part as field
        /// files with the file name in quotes.
        /// </summary>
        private static StreamContent CreateFileContent(Stream stream, string fileName, string contentType)
        {
            stream.Position = 0;
            return new StreamContent(stream)
            {
                Headers =
                {
                    ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "\"files\"",
                        FileName = "\"" + fileName + "\""
                    },
                    ContentType = new MediaTypeHeaderValue(contentType)
                }
            };
        }
    }
}
