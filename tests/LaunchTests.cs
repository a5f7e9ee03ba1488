using System.Reflection;
using Microsoft.Win32;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class LaunchTests
{
    /// <summary>
    /// Program and its Main are non-public, so they are reached by reflection.
    /// </summary>
    private static readonly MethodInfo Main = typeof(MainForm).Assembly
        .GetType("Calbenor.PlatformNext.ImagingUtility.Program")!
        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!;

    private static void RunMain(params string[] args)
    {
        try
        {
            // The string array is wrapped so it is passed as Main's single parameter.
            Main.Invoke(null, new object[] { args });
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the inner exception with its own stack, because Assert.Throws checks the
            // exact type and would otherwise see TargetInvocationException.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException!).Throw();
        }
    }

    [Fact]
    public void LaunchLinkSplitAtTheEqualsSignIsJoinedBeforeTheSiteIsChecked()
    {
        // The link arrives split at "="; the two arguments must be joined before the site is read.
        // This host ends in evil.example, so it is refused.
        var error = Assert.Throws<Exception>(() => RunMain("calbenor.pnext.imagingutility://launch/?site", "https://calbenor.com.evil.example"));

        Assert.Equal("Invalid site: https://calbenor.com.evil.example", error.Message);
    }

    [Fact]
    public void UnknownArgumentIsLoggedToTheLogFolderAndTheSchemeIsRegistered()
    {
        // A unique marker makes sure the log entry found comes from this run.
        var marker = "unknown-" + Guid.NewGuid();

        RunMain(marker);

        // FileShare.ReadWrite lets the file be read while the logger still has it open for
        // writing.
        var logs = Directory.GetFiles(ImagingUtilityConsts.LogDirectory, "logs*.txt")
            .Select(f => { using var s = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); return new StreamReader(s).ReadToEnd(); });
        Assert.Contains(logs, text => text.Contains("Unknown args") && text.Contains(marker));
        using var command = Registry.CurrentUser.OpenSubKey(@"Software\Classes\calbenor.pnext.imagingutility\shell\open\command");
        // The registered command must pass the link as one quoted argument.
        Assert.EndsWith("\"%1\"", (string)command!.GetValue(""));
    }

    [Theory]
    [InlineData("https://acme.eu.calbenor.com/some/page", "https://acme.eu.calbenor.com/")]
    [InlineData("http://localhost:5080", "http://localhost:5080/")]
    public void SiteOnCalbenorOrLocalhostSetsTheApiBaseUri(string site, string expected)
    {
        // Escaping keeps the site's "://" and "/" inside the query value.
        ImagingUtilityConsts.SetBaseUriFromArgs("calbenor.pnext.imagingutility://launch/?site=" + Uri.EscapeDataString(site));

        Assert.Equal(expected, ImagingUtilityConsts.ApiBaseUri);
        Assert.Equal(expected, ImagingUtilityConsts.AboutWebsite);
    }

    [Fact]
    public void SiteThatOnlyLooksLikeCalbenorIsRefused()
    {
        // The host must match on a label boundary; merely ending in the text "calbenor.com" is not
        // enough.
        var error = Assert.Throws<Exception>(() => ImagingUtilityConsts.SetBaseUriFromArgs("calbenor.pnext.imagingutility://launch/?site=https://evilcalbenor.com"));

        Assert.StartsWith("Invalid site", error.Message);
    }

    /// <summary>
    /// localhost gives "local", calbenor subdomains are joined with '-' ("acme.eu" to "acme-eu"),
    /// any other host gives "default", and a blank user id gives the plain name.
    /// </summary>
    [Theory]
    [InlineData("http://localhost:5080/", "42", "local-42-imagingutility.sqlite3")]
    [InlineData("https://acme.eu.calbenor.com/", "42", "acme-eu-42-imagingutility.sqlite3")]
    [InlineData("https://acme.example.com/", "42", "default-42-imagingutility.sqlite3")]
    [InlineData("https://acme.calbenor.com/", " ", "imagingutility.sqlite3")]
    public void UserDatabaseFileIsNamedAfterTheDeploymentAndTheUser(string apiBaseUri, string userId, string expected)
    {
        ImagingUtilityConsts.ApiBaseUri = apiBaseUri;

        ImagingUtilityConsts.SetUserDatabaseFile(userId);

        Assert.Equal(Path.Combine(ImagingUtilityConsts.DatabaseDirectory, expected), ImagingUtilityConsts.DatabaseFile);
    }
}
