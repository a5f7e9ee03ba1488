/*
 * Uploads a zipped batch of recovery items to the imaging API as a JSON import-file request. The
 * constructor points the injected HttpClient at the configured API base. UploadBatch picks a
 * platform- or merchant-portal route from the access token, wraps the zip bytes in a private DTO
 * and posts it with bearer authentication. Failures surface as exceptions, using the server's
 * error details or message when the response is JSON, and success is reported through the caller's
 * BackgroundWorker.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Net.Http.Headers;
using System.Text;


namespace Calbenor.PlatformNext.ImagingUtility
{
    public class ApiHelper
    {
        private readonly ILogger<ApiHelper> _logger;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// BaseAddress is set before any request because HttpClient refuses such changes once it
        /// has started sending; the relative URLs in UploadBatch resolve against it.
        /// </summary>
        public ApiHelper(ILogger<ApiHelper> logger, HttpClient httpClient)
        {
            this._logger = logger;
            this._httpClient = httpClient;
            _httpClient.BaseAddress = new Uri(ImagingUtilityConsts.ApiBaseUri);
        }

        /// <summary>
        /// Blocks the calling thread until the server answers, so it suits the worker thread; it
        /// returns true on success and throws on every failure.
        /// </summary>
        public bool UploadBatch(BackgroundWorker worker, MemoryStream zipStream, string accessToken)
        {
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new Exception("Access token is not set.");
            }

            // The merchant-portal endpoint is used unless the portals decoded from the token
            // include PlatformPortal.
            var url = "/api/merchant-portal/core/importFiles";
            var platformNextPortals = JwtDecoder.GetPlatformNextPortals(accessToken);
            if (platformNextPortals.Contains("PlatformPortal"))
            {
                url = "/api/platform-portal/core/importFiles";
            }

            // Local time plus a fresh GUID keeps names distinct even within one second; ToArray
            // copies the whole stream regardless of its Position.
            var createImportFileDto = new CreateImportFileDto()
            {
                FileName = $"IUBatch_{DateTime.Now:yyyyMMddHHmmss}_{Guid.NewGuid()}.zip",
                Source = ImportFileSource.PlatformPortal,
                FileType = ImportFileType.Create,
                RecordType = ImportFileRecordType.RecoveryItemBatch,
                File = zipStream.ToArray()
            };

            using var request = new HttpRequestMessage(HttpMethod.Post, url);
            // Newtonsoft writes the byte array as a base64 string and the enums as their integer
            // values.
            request.Content = new StringContent(JsonConvert.SerializeObject(createImportFileDto), Encoding.UTF8, "application/json");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            using var response = this._httpClient.SendAsync(request).GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                var responseText = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                this._logger.LogError($"Upload Failed. StatusCode: {response.StatusCode} Content: {responseText}");
                // For JSON bodies, error.details is preferred over error.message; anything else
                // falls through to the generic status message.
                if (response.Content.Headers.ContentType?.MediaType?.ToLower().Contains("application/json") == true)
                {
                    dynamic jsonResponse = JsonConvert.DeserializeObject(responseText);
                    if (jsonResponse != null && jsonResponse.error?.details != null)
                    {
                        throw new Exception(jsonResponse.error.details.ToString());
                    }

                    if (jsonResponse != null && jsonResponse.error?.message != null)
                    {
                        throw new Exception(jsonResponse.error.message.ToString());
                    }
                }

                throw new Exception($"Upload Failed. Server Response: {(int)response.StatusCode}{response.ReasonPhrase}");
            }

            // ReportProgress throws unless the worker has WorkerReportsProgress enabled.
            worker.ReportProgress(100, "Upload complete.");

            return true;
        }

        private class CreateImportFileDto
        {
            public string FileName { get; set; }
            public ImportFileSource Source { get; set; }
            public ImportFileType FileType { get; set; }
            public ImportFileRecordType RecordType { get; set; }
            public byte[] File { get; set; }
        }

        /// <summary>
        /// These numbers are what the JSON carries, so they must not change.
        /// </summary>
        private enum ImportFileSource
        {
            PlatformPortal = 1,
            PartnerPortal = 2,
            MerchantPortal = 3
        }

        private enum ImportFileType
        {
            Create = 1,
            Update = 2,
            Delete = 3,
        }

        private enum ImportFileRecordType
        {
            Contact = 1,
            Merchant = 2,
            MerchantGroup = 3,
            SalesRep = 4,
            Partner = 5,
            Payment = 6,
            RecoveryItemBatch = 7,
            Customer = 8
        }
    }
}
