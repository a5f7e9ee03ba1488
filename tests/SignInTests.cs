/*
 * Checks two sign-in paths: a second copy of the app, started with the login callback URL, passes
 * that URL to a CallbackManager server that is already waiting, and SignInManager turns a failed
 * login into an error result.
 */
using System.Diagnostics;
using Calbenor.PlatformNext.ImagingUtility.Oidc;
using Microsoft.Extensions.Logging.Abstractions;

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

public class SignInTests
{
    [Fact]
    public async Task SecondCopyStartedWithTheCallbackUrlHandsItToTheWaitingCopy()
    {
        var state = "state" + Guid.NewGuid().ToString("N");
        var url = $"calbenor.pnext.imagingutility://callback/login?code=abc&state={state}";
        // The server must be running before the second copy starts so that it can take the
        // handoff; it is cancelled after 30 seconds.
        var server = new CallbackManager(state).RunServerAsync(new CancellationTokenSource(30000).Token);
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calbenor.PlatformNext.ImagingUtility.exe");
        // Under Mono the exe is started through the mono host, with its path as the first
        // argument.
        var onMono = Type.GetType("Mono.Runtime") != null;

        using var copy = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? $"\"{exe}\" " : "") + $"\"{url}\"") { UseShellExecute = false });

        Assert.Equal(url, await server);
        Assert.True(copy!.WaitForExit(30000));
    }

    [Fact]
    public async Task SignInWithNoServerGivesAnErrorResultInsteadOfThrowing()
    {
        // ApiBaseUri is static and shared, and the attribute in TestServer.cs turns off parallel
        // runs, so other tests do not race this change.
        ImagingUtilityConsts.ApiBaseUri = "http://localhost:1/";
        var manager = new SignInManager(NullLogger<SignInManager>.Instance);
        var statuses = new List<string>();

        var result = await manager.SignInAsync(5, statuses.Add);

        Assert.True(result.IsError);
        Assert.Equal("Login failed", result.Error);
        // Only the first status is reported before the failure.
        Assert.Equal(new[] { "Preparing login" }, statuses);
    }
}
