namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class MerchantLookupTests
{
    private const string Merchant = "{\"Id\":\"6f1c2a9e-3b7d-4e21-9a55-0c8d1e2f3a41\",\"LegalName\":\"Acme Hardware LLC\",\"RecoveryService\":true,\"IsActive\":true,\"NumericId\":1001}";

    [Fact]
    public void RecoveryServiceMerchantsAreCountedPickedAndLookedUpWithTheBearerToken()
    {
        using var server = new TestServer((request, body) => request.Url.AbsolutePath.EndsWith("/$count")
            ? (200, "text/plain", "1")
            : (200, "application/json", "{\"value\":[" + Merchant + "]}"));
        var container = new Default.Container(new Uri(new Uri(server.BaseUri), "api/merchant-portal/odata/"));
        container.BuildingRequest += (s, e) => e.Headers.Add("Authorization", "Bearer token-1");
        var id = (Guid?)new Guid("6f1c2a9e-3b7d-4e21-9a55-0c8d1e2f3a41");

        var count = container.UserProfileMerchants.Where(p => p.RecoveryService).Count();
        var first = container.UserProfileMerchants.Where(p => p.RecoveryService).FirstOrDefault();
        var byId = container.UserProfileMerchants.Where(p => p.Id == id).FirstOrDefault();

        Assert.Equal(1, count);
        Assert.Equal("Acme Hardware LLC", first!.LegalName);
        Assert.Equal(id, byId!.Id);
        Assert.Equal(new[]
        {
            "/api/merchant-portal/odata/UserProfileMerchants/$count?$filter=RecoveryService",
            "/api/merchant-portal/odata/UserProfileMerchants?$filter=RecoveryService&$top=1",
            "/api/merchant-portal/odata/UserProfileMerchants?$filter=Id%20eq%206f1c2a9e-3b7d-4e21-9a55-0c8d1e2f3a41&$top=1",
        }, server.Requests.Select(r => r.Url));
        Assert.All(server.Requests, r => Assert.Equal("Bearer token-1", r.Authorization));
    }

    [Fact]
    public void FailingRequestThrows()
    {
        using var server = new TestServer((request, body) => (401, "text/plain", "no token"));
        var container = new Default.Container(new Uri(server.BaseUri));

        var error = Assert.Throws<InvalidOperationException>(() => container.UserProfileMerchants.Where(p => p.RecoveryService).Count());

        Assert.Contains("401", error.Message);
    }
}
