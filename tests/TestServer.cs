/*
 * Runs an HTTP listener on a free loopback port for tests. The constructor picks the port and
 * starts a background loop that records each request's URL, Authorization header and body in
 * Requests. It then writes back whatever the caller's reply function returns. Dispose closes the
 * listener, which stops the loop. The assembly attribute turns off parallel test runs for the
 * whole test assembly.
 */
using System.Net;
using System.Net.Sockets;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calbenor.PlatformNext.ImagingUtility.Tests;

/// <summary>An HTTP server on this machine that answers every request with one reply and keeps what it was asked.</summary>
public sealed class TestServer : IDisposable
{
    private readonly HttpListener _listener = new();

    public TestServer(Func<HttpListenerRequest, string, (int Status, string ContentType, string Body)> reply)
    {
        // Port 0 makes the OS choose a free port, which is released so HttpListener can bind the
        // same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUri = $"http://localhost:{port}/";
        _listener.Prefixes.Add(BaseUri);
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                // Requests are served one at a time, and the reply for one request is finished
                // before the next is accepted.
                var context = await _listener.GetContextAsync();
                // The body is read in full first, so the reply function gets it as a string.
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                Requests.Add((context.Request.RawUrl, context.Request.Headers["Authorization"], body));
                var (status, contentType, text) = reply(context.Request, body);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                var bytes = System.Text.Encoding.UTF8.GetBytes(text);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it to the client.
                context.Response.Close();
            }
        });
    }

    public string BaseUri { get; }

    public List<(string Url, string Authorization, string Body)> Requests { get; } = new();

    public void Dispose() => _listener.Close();
}
