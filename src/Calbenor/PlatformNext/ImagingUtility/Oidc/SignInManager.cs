/*
 * Runs an interactive OpenID Connect sign-in through the system browser. It prepares the authorize
 * request, opens its start URL, and then waits on a named pipe named after the request's state. A
 * second process of this program relays the redirect URL over that pipe, and the response is then
 * validated and exchanged. Failures come back as a LoginResult rather than an exception, and the
 * optional callback receives short progress texts along the way.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;

namespace Calbenor.PlatformNext.ImagingUtility.Oidc;

public class SignInManager
{
    private readonly ILogger<SignInManager> _logger;
    
    public SignInManager(ILogger<SignInManager> logger)
    {
        _logger = logger;
    }
    
    /// <summary>
    /// timeoutSeconds limits only the wait for the browser's redirect, so the default of 90 gives a
    /// 90,000 ms cancellation. Preparation and token processing are not covered by it.
    /// </summary>
    public async Task<LoginResult> SignInAsync(int timeoutSeconds = 90, Action<string>? statusUpdateCallback = null)
    {
        try
        {
            _logger.LogInformation("Starting login");

            // The redirect uses the custom URI scheme so the browser hands the URL to a new
            // process of this program, which Program.Main recognises by this same scheme-and-path
            // prefix.
            var redirectUri = $"{ImagingUtilityConsts.CustomUriScheme}://callback/login";
            var options = new OidcClientOptions
            {
                Authority = ImagingUtilityConsts.ApiBaseUri,
                ClientId = "YOUR_CLIENT_ID",
                Scope = "PlatformNext",
                RedirectUri = redirectUri,
            };
            
            statusUpdateCallback?.Invoke("Preparing login");
            
            var client = new OidcClient(options);

            // The returned state object carries the generated state value and must be passed
            // unchanged to ProcessResponseAsync below.
            var state = await client.PrepareLoginAsync();
            _logger.LogDebug("Start URL: " + state.StartUrl);
            
            // Naming the pipe after the state means only a callback URL carrying this request's
            // state connects to this wait.
            var callback = new CallbackManager(state.State);
            
            statusUpdateCallback?.Invoke("Opening browser");
            
            // UseShellExecute lets the shell open the URL in the default browser.
            Process.Start(new ProcessStartInfo
            {
                FileName = state.StartUrl,
                UseShellExecute = true
            });

           
            statusUpdateCallback?.Invoke("Waiting on browser response");
            _logger.LogDebug("Waiting on browser response");
            using var cts = new CancellationTokenSource(timeoutSeconds * 1000);
            try
            {
                var response = await callback.RunServerAsync(cts.Token);
                _logger.LogDebug("Response from authorize endpoint received");

                statusUpdateCallback?.Invoke("Processing browser response");

                // Checks the relayed redirect URL against the prepared state and, if they match,
                // completes the sign-in.
                var result = await client.ProcessResponseAsync(response, state);
                // An error result is logged here and then falls through to the generic failure
                // result after the try block.
                if (result.IsError)
                {
                    _logger.LogError("Error: {0}", result.Error);
                }
                else
                {
                    _logger.LogInformation("Login successful");
                    return result;
                }   
            }
            catch (OperationCanceledException)
            {
                // Reached when the cancellation token fires before any callback process connects
                // to the pipe.
                _logger.LogError("Timeout waiting for browser response");
                return new LoginResult("Login failed", $"Timeout waiting for browser response");
            }
        
            return new LoginResult("Login failed");
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Login failed");
            // Any other exception is logged and its message is returned in the failure result.
            return new LoginResult("Login failed", e.Message);
        }
    }
}
