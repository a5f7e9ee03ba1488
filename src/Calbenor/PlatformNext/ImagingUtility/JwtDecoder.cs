/*
 * Reads claims by base64url-decoding a token's middle segment and parsing it as dynamic JSON;
 * header and signature are not used. Both getters go through DecodePayload, so a token without
 * exactly three dot-separated parts throws ArgumentException.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace Calbenor.PlatformNext.ImagingUtility;

public class JwtDecoder
{
    public static string[] GetPlatformNextPortals(string token)
    {
        dynamic payload = DecodePayload(token);
        if (payload.platformnext_portal != null)
        {
            // The claim may be an array or a single value; a single value becomes a one-element
            // array, and a missing claim gives an empty one.
            if (payload.platformnext_portal is Newtonsoft.Json.Linq.JArray)
                return payload.platformnext_portal.ToObject<string[]>();

            return new[] { (string)payload.platformnext_portal.ToString() };
        }
        return Array.Empty<string>();
    }

    public static string GetUserId(string token)
    {
        dynamic payload = DecodePayload(token);
        if (payload.sub != null)
            return payload.sub;
        return null;
    }

    public static dynamic DecodePayload(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3)
            throw new ArgumentException("The token is invalid");
        var payload = Base64UrlDecode(parts[1]);
        return JsonConvert.DeserializeObject<object>(Encoding.UTF8.GetString(payload));
    }

    private static byte[] Base64UrlDecode(string input)
    {
        var output = input.Replace('-', '+').Replace('_', '/');
        // Restores the padding that base64url drops, so "YWI" becomes "YWI="; a remainder of 1
        // cannot come from valid input.
        switch (output.Length % 4)
        {
            case 0: break;
            case 2: output += "=="; break;
            case 3: output += "="; break;
            default: throw new FormatException("Illegal base64url string!");
        }

        return Convert.FromBase64String(output);
    }
}
