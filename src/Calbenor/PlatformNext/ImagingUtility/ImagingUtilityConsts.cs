/*
 * Holds process-wide settings: fixed names, per-user folders under local application data, and
 * endpoint values read from app settings. SetBaseUriFromArgs can replace ApiBaseUri and
 * AboutWebsite from a launch URI's site parameter. SetUserDatabaseFile builds the database name
 * from ApiBaseUri, so it should run after any site override to pick up that deployment.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace Calbenor.PlatformNext.ImagingUtility;

public class ImagingUtilityConsts
{
    public const string CustomUriScheme = "calbenor.pnext.imagingutility";
    public const string MutexName = "calbenor.pnext.imagingutility";
    private const string _databaseFile = "imagingutility.sqlite3";
    /// <summary>
    /// Starts as the shared file name until SetUserDatabaseFile picks a per-user one;
    /// DatabaseDirectory is computed on read, so initialisation order is not an issue.
    /// </summary>
    public static string DatabaseFile { get; set; } = Path.Combine(DatabaseDirectory, _databaseFile);
    public static string DataDirectory
    {
        get
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                "Calbenor.PlatformNext.ImagingUtility");
        }
    }
    public static string LogDirectory { get { return Path.Combine(DataDirectory, "Logs"); } }
    public static string DatabaseDirectory { get => Path.Combine(DataDirectory, "Data"); }
    public static string UpdateUri { get { return ConfigurationManager.AppSettings["UpdateUri"] ?? "https://calbenor.blob.core.windows.net/public/platform-next/installer/imaging-utility/"; } }

    /// <summary>
    /// Null when the key is missing, in which case GetDeploymentStubFromApiBaseUri throws on
    /// constructing the Uri.
    /// </summary>
    public static string ApiBaseUri { get; set; } = ConfigurationManager.AppSettings["apiBaseUri"];
    public static string AboutWebsite { get; set; } = ConfigurationManager.AppSettings["aboutWebsite"];
    public static string AboutEmail { get; set; } = ConfigurationManager.AppSettings["aboutEmail"];

    public static void SetUserDatabaseFile(string userId)
    {
        // A blank user id falls back to the shared file name. Otherwise, for "acme.eu.calbenor.com"
        // and user "42", this gives "acme-eu-42-imagingutility.sqlite3".
        var filename = !string.IsNullOrWhiteSpace(userId) 
            ? $"{GetDeploymentStubFromApiBaseUri()}-{userId}-{_databaseFile}" 
            : _databaseFile;
        DatabaseFile = Path.Combine(DatabaseDirectory, filename);
    }

    public static void SetBaseUriFromArgs(string arg)
    {
        // Throws if arg is not an absolute URI; without a site parameter the configured values are
        // left unchanged.
        var uri = new Uri(arg);
        var query = HttpUtility.ParseQueryString(uri.Query);

        var site = query["site"];
        if (!string.IsNullOrWhiteSpace(site))
        {
            var siteUri = new Uri(site);
            // The leading dot is required: a host such as "evilcalbenor.com" fails the suffix
            // check, while any depth of subdomain passes.
            if (siteUri.Host.EndsWith(".calbenor.com", StringComparison.OrdinalIgnoreCase) ||
                siteUri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase))
            {
                ApiBaseUri = siteUri.Scheme + "://" + siteUri.Authority + "/";
                AboutWebsite = ApiBaseUri;
            } 
            else
            {
                throw new Exception("Invalid site: " + site);
            }
        }
    }
    
    /// <summary>
    /// Gives a file-name-safe deployment label: "local", the subdomain with hyphens for dots, or
    /// "default" for other hosts.
    /// </summary>
    private static string GetDeploymentStubFromApiBaseUri()
    {
        var uri = new Uri(ApiBaseUri);
        if (uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase))
        {
            return "local";
        }

        if (uri.Host.EndsWith(".calbenor.com", StringComparison.OrdinalIgnoreCase))
        {
            // The suffix is escaped because its dots would otherwise match any character.
            var subdomain = Regex.Replace(uri.Host, Regex.Escape(".calbenor.com"), "", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            return subdomain.Replace(".", "-");
        }

        return "default";
    }
}
