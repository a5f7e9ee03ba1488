using Calbenor.PlatformNext.ImagingUtility.Micr;
using Calbenor.PlatformNext.ImagingUtility.Models;
using Microsoft.EntityFrameworkCore;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class CheckStoreTests
{
    private readonly MicrParser _parser = new();

    [Fact]
    public void ScannedItemIsStoredWithItsImagesAndNormalizedMicrInTheMigratedDatabase()
    {
        ImagingUtilityConsts.DatabaseFile = Path.Combine(Path.GetTempPath(), $"checks-{Guid.NewGuid()}.sqlite3");
        var merchantId = Guid.NewGuid();
        using (var db = new CheckDbContext())
        {
            db.Database.Migrate();
            db.Checks.Add(new Check
            {
                ScanDate = DateTime.Now,
                Location = "Acme Hardware LLC",
                MICR = _parser.NormalizeMicr("d021000021d 123456789c 1001".Trim()),
                MerchantId = merchantId,
                FrontImage = new byte[] { 1, 2, 3 },
                BackImage = new byte[] { 4, 5 },
            });
            db.SaveChanges();
        }

        using (var db = new CheckDbContext())
        {
            var check = Assert.Single(db.Checks.ToList());
            Assert.Equal("t021000021t 123456789o 1001", check.MICR);
            Assert.Equal(merchantId, check.MerchantId);
            Assert.Equal(new byte[] { 1, 2, 3 }, check.FrontImage);
            Assert.Equal(new byte[] { 4, 5 }, check.BackImage);
        }

        File.Delete(ImagingUtilityConsts.DatabaseFile);
    }

    [Fact]
    public void RangerLettersAreRemappedAndTheTextAfterTheLastOnUsIsTheCheckNumber()
    {
        var result = _parser.Parse("D021000021D 123456789C 1001");

        Assert.Equal("t021000021t 123456789o 1001", result.NormalizedMicr);
        Assert.Equal("021000021", result.Route);
        Assert.Equal("123456789", result.Account);
        Assert.Equal("1001", result.Check);
        Assert.Null(result.Amount);
        Assert.False(result.IsBusinessCheckOrMoneyOrder);
    }

    [Fact]
    public void OtherFormatsSymbolsBecomeDashAndOnUsAndStarsAreDropped()
    {
        Assert.Equal("t021000021t 12d345o1001", _parser.NormalizeMicr("T021000021T 12-345/1001*"));
    }

    [Fact]
    public void AuxiliaryOnUsIsTheCheckNumberAndOnlyTheLastEpcDigitIsKept()
    {
        var result = _parser.Parse("o004512o 45t071000013t9876543210o");

        Assert.True(result.HasAuxiliaryOnUs);
        Assert.Equal("004512", result.AuxiliaryOnUs);
        Assert.Equal("5", result.EPC);
        Assert.Equal("071000013", result.Route);
        Assert.Equal("004512", result.Check);
        Assert.Equal("9876543210", result.Account);
        Assert.True(result.IsBusinessCheckOrMoneyOrder);
    }

    [Fact]
    public void RoutingNumberIsKeptOnlyWhenItHasNineDigits()
    {
        Assert.Equal("", _parser.Parse("t02100002t 123o1001").Route);
    }

    [Fact]
    public void AmountIsReadInCentsAndAnUnreadableAmountStaysEmpty()
    {
        Assert.Equal(125.50m, _parser.Parse("t021000021t 123456789o1001 a0000012550a").Amount);
        Assert.Null(_parser.Parse("t021000021t 123456789o1001 a00000?2550a").Amount);
    }

    [Theory]
    [InlineData("t021000021t1001 123456789o", "1001", "123456789")] // split at a space
    [InlineData("t021000021t1001d123456789o", "1001", "123456789")] // split at a dash
    [InlineData("t021000021t1001o123456789o", "1001", "123456789")] // split at an inner on-us
    [InlineData("t021000021t123456789o", "", "123456789")]         // account only
    public void OnUsEndingInOnUsSymbolIsSplitIntoCheckAndAccount(string micr, string check, string account)
    {
        var result = _parser.Parse(micr);

        Assert.Equal(check, result.Check);
        Assert.Equal(account, result.Account);
    }

    [Fact]
    public void RoutingNumberStartingWith80IsABusinessCheckOrMoneyOrder()
    {
        Assert.True(_parser.Parse("t800000001t 123o1001").IsBusinessCheckOrMoneyOrder);
    }
}
