using System.ComponentModel;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json.Linq;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class ApiHelperTests
{
    private static bool Upload(TestServer server, string token)
    {
        // The upload URL is built from this static value, so each test points it at its own server
        // first.
        ImagingUtilityConsts.ApiBaseUri = server.BaseUri;
        var helper = new ApiHelper(NullLogger<ApiHelper>.Instance, new HttpClient());
        // ReportProgress throws unless WorkerReportsProgress is set, so the worker enables it in
        // case UploadBatch reports progress. The bytes must arrive unchanged after the Base64
        // round trip.
        return helper.UploadBatch(new BackgroundWorker { WorkerReportsProgress = true }, new MemoryStream(new byte[] { 80, 75, 5, 6 }), token);
    }

    [Fact]
    public void MerchantPortalTokenUploadsTheBatchToTheMerchantRoute()
    {
        using var server = new TestServer((request, body) => (200, "application/json", "{}"));
        var token = JwtDecoderTests.Token("{\"sub\":\"42\",\"platformnext_portal\":\"MerchantPortal\"}");

        Assert.True(Upload(server, token));

        var (url, authorization, body) = Assert.Single(server.Requests);
        Assert.Equal("/api/merchant-portal/core/importFiles", url);
        Assert.Equal("Bearer " + token, authorization);
        var json = JObject.Parse(body);
        // Batch name is "IUBatch_", 14 digits, an underscore, then 36 lowercase hex-and-dash
        // characters, ending in ".zip".
        Assert.Matches(@"^IUBatch_\d{14}_[0-9a-f-]{36}\.zip$", (string)json["FileName"]!);
        Assert.Equal(new[] { 1, 1, 7 }, new[] { (int)json["Source"]!, (int)json["FileType"]!, (int)json["RecordType"]! });
        Assert.Equal(new byte[] { 80, 75, 5, 6 }, Convert.FromBase64String((string)json["File"]!));
    }

    [Fact]
    public void PlatformPortalTokenUploadsToThePlatformRoute()
    {
        using var server = new TestServer((request, body) => (200, "application/json", "{}"));

        // A portal claim may be an array; once it lists PlatformPortal, the platform route is used
        // even though MerchantPortal is also present.
        Upload(server, JwtDecoderTests.Token("{\"platformnext_portal\":[\"MerchantPortal\",\"PlatformPortal\"]}"));

        Assert.Equal("/api/platform-portal/core/importFiles", Assert.Single(server.Requests).Url);
    }

    /// <summary>
    /// The error details win over the message. A reply that is not JSON falls back to the status
    /// code and reason phrase, joined with no space.
    /// </summary>
    [Theory]
    [InlineData("application/json", "{\"error\":{\"message\":\"Invalid batch\",\"details\":\"checks.csv is missing\"}}", "checks.csv is missing")]
    [InlineData("application/json", "{\"error\":{\"message\":\"Invalid batch\"}}", "Invalid batch")]
    [InlineData("text/html", "<h1>Bad gateway</h1>", "Upload Failed. Server Response: 400Bad Request")]
    public void FailedUploadThrowsTheServersErrorText(string contentType, string reply, string expected)
    {
        using var server = new TestServer((request, body) => (400, contentType, reply));

        // The server answers 400 to every path, so which portal route the token picks does not
        // matter here.
        var error = Assert.Throws<Exception>(() => Upload(server, JwtDecoderTests.Token("{\"sub\":\"42\"}")));

        Assert.Equal(expected, error.Message);
    }
}
