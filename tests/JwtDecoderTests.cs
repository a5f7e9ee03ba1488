using System.Text;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class JwtDecoderTests
{
    public static string Token(string payloadJson)
    {
        // The payload is base64url: padding stripped, and '+' and '/' swapped for '-' and '_'.
        var payload = Convert.ToBase64String(Encoding.UTF8.GetBytes(payloadJson)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        return "eyJhbGciOiJSUzI1NiJ9." + payload + ".c2ln";
    }

    [Fact]
    public void UserIdIsTheSubClaimOrNull()
    {
        Assert.Equal("42", JwtDecoder.GetUserId(Token("{\"sub\":\"42\"}")));
        Assert.Null(JwtDecoder.GetUserId(Token("{\"name\":\"x\"}")));
    }

    [Fact]
    public void TokenWithoutThreePartsIsRefused()
    {
        // Two dot-separated parts instead of three is an argument error, not a format error.
        Assert.Throws<ArgumentException>(() => JwtDecoder.GetUserId("abc.def"));
    }

    [Theory]
    [InlineData("{\"sub\":\"4\"}")]   // 12 bytes: no padding
    [InlineData("{\"sub\":\"42\"}")]  // 13 bytes: "==" restored
    [InlineData("{\"sub\":\"421\"}")] // 14 bytes: "=" restored
    public void Base64UrlPayloadDecodesWhateverPaddingWasDropped(string payload)
    {
        // Strips the 8-character prefix {"sub":" and the 2-character "}; for {"sub":"421"} (13
        // characters) that leaves "421".
        Assert.Equal(payload.Substring(8, payload.Length - 10), JwtDecoder.GetUserId(Token(payload)));
    }

    [Fact]
    public void Base64UrlPayloadWithImpossibleLengthIsRefused()
    {
        // A 5-character segment leaves a remainder of 1 when divided by 4, which no amount of
        // restored padding can make valid Base64.
        Assert.Throws<FormatException>(() => JwtDecoder.GetUserId("a.abcde.c"));
    }
}
