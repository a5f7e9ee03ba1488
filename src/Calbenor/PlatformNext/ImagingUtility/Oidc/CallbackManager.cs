/*
 * Passes one string between two processes on the same machine over a named pipe. RunServerAsync
 * listens and reads until the client closes the pipe, while RunClientAsync connects, writes and
 * closes. Both sides must be built with the same name, and the server must already be listening
 * when the client tries to connect.
 */
using System.IO.Pipes;

namespace Calbenor.PlatformNext.ImagingUtility.Oidc;

public class CallbackManager
{
    private readonly string _name;

    /// <summary>
    /// Multiplied by 1000 for ConnectAsync, so the default of 1 waits 1000 ms; if no server is
    /// listening by then, ConnectAsync throws a TimeoutException.
    /// </summary>
    public int ClientConnectTimeoutSeconds { get; set; } = 1;
    
    public CallbackManager(string name)
    {
        _name = name ?? throw new ArgumentNullException(nameof(name));
    }

    public async Task RunClientAsync(string args)
    {
        using NamedPipeClientStream client = new(".", _name, PipeDirection.Out);
        await client.ConnectAsync(ClientConnectTimeoutSeconds * 1000);
        // Disposing the writer and then the client closes the pipe, and that is what lets the
        // server's ReadToEndAsync finish.
        using (var sw = new StreamWriter(client)
        {
            AutoFlush = true
        })
        {
            await sw.WriteAsync(args);
        }
    }
    
    public async Task<string> RunServerAsync(CancellationToken? token = null)
    {
        // With no token the server waits for a client with no time limit.
        token ??= CancellationToken.None;
        
        using NamedPipeServerStream server = new(_name, PipeDirection.In);
        await server.WaitForConnectionAsync(token.Value);
        using var sr = new StreamReader(server);
        return await sr.ReadToEndAsync();
    }
    
}
