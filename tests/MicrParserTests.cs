/*
 * Pins the MICR parsing and normalizing rules with worked MICR lines: each test feeds a string to
 * MicrParser and checks the fields or text it yields. As the strings and expected values show, t
 * brackets the routing field, o marks on-us, d a dash and a brackets the amount.
 */
using Calbenor.PlatformNext.ImagingUtility.Micr;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

/// <summary>The MICR rules that the stored and uploaded checks rest on.</summary>
public class MicrParserTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own parser.
    /// </summary>
    private readonly MicrParser _parser = new();

    [Fact]
    public void TextAfterTheLastOnUsIsTheCheckNumber()
    {
        // The check number comes from the text after the last o, and with no amount field Amount
        // stays null.
        var result = _parser.Parse("t021000021t 123456789o 1001");

        Assert.Equal("021000021", result.Route);
        Assert.Equal("123456789", result.Account);
        Assert.Equal("1001", result.Check);
        Assert.Null(result.Amount);
        Assert.False(result.IsBusinessCheckOrMoneyOrder);
    }

    [Fact]
    public void OtherFormatsSymbolsBecomeDashAndOnUsAndStarsAreDropped()
    {
        // Uppercase T becomes t, the dash becomes d, the slash becomes o and the trailing star is
        // dropped.
        Assert.Equal("t021000021t 12d345o1001", _parser.NormalizeMicr("T021000021T 12-345/1001*"));
    }

    [Fact]
    public void AuxiliaryOnUsIsTheCheckNumberAndOnlyTheLastEpcDigitIsKept()
    {
        // A leading o…o field is read as the auxiliary on-us and becomes the check number, and of
        // the 45 before the routing field only the final 5 is kept as EPC.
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
        // 02100002 has eight digits, so Route comes back empty.
        Assert.Equal("", _parser.Parse("t02100002t 123o1001").Route);
    }

    [Fact]
    public void AmountIsReadInCentsAndAnUnreadableAmountStaysEmpty()
    {
        // The digits 0000012550 are read as 12550 cents, which is 125.50; the ? in the second line
        // makes the amount unreadable.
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
