// Stand-in for Microsoft.OData.Client (only net8.0 builds are served, which do not load under net48):
// the members the imaging utility calls, sending real OData GET requests over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Microsoft.OData.Client
{
    public class DataServiceContext
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        public DataServiceContext(Uri serviceRoot)
        {
            BaseUri = serviceRoot;
        }

        public Uri BaseUri { get; }

        public event EventHandler<BuildingRequestEventArgs> BuildingRequest;

        public DataServiceQuery<T> CreateQuery<T>(string entitySetName)
        {
            return new DataServiceQuery<T>(this, entitySetName, null);
        }

        /// <summary>Sends a GET for a path relative to the service root and returns the body; a non-success status throws.</summary>
        internal string Get(string relativeUri)
        {
            var root = BaseUri.AbsoluteUri.EndsWith("/") ? BaseUri : new Uri(BaseUri.AbsoluteUri + "/");
            var request = new HttpRequestMessage(HttpMethod.Get, new Uri(root, relativeUri));
            var args = new BuildingRequestEventArgs();
            args.Headers["Accept"] = "application/json";
            BuildingRequest?.Invoke(this, args);
            foreach (var header in args.Headers)
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            var response = Task.Run(() => _httpClient.SendAsync(request)).GetAwaiter().GetResult();
            var body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                // A failed status throws InvalidOperationException in this stub, where the real
                // client raises its own DataServiceQueryException.
                throw new InvalidOperationException($"OData request {request.RequestUri} failed: {(int)response.StatusCode} {response.ReasonPhrase} {body}");
            }

            return body;
        }

        /// <summary>Writes a value as an OData URI literal.</summary>
        internal static string FormatLiteral(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case Guid g: return g.ToString();
                case DateTime d: return d.ToString("o", CultureInfo.InvariantCulture);
                // Enums are written as a plain quoted name, without the type-qualified prefix that
                // OData v4 enum literals carry.
                case Enum e: return "'" + e + "'";
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public class BuildingRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers can change only the headers here, while the real event arguments also carry the
        /// request method and URI.
        /// </summary>
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
    }

    public static class Serializer
    {
        /// <summary>A single key gives its literal; several give name=literal pairs.</summary>
        public static string GetKeyString(DataServiceContext context, IDictionary<string, object> keys)
        {
            return keys.Count == 1
                ? DataServiceContext.FormatLiteral(keys.Values.First())
                : string.Join(",", keys.Select(k => k.Key + "=" + DataServiceContext.FormatLiteral(k.Value)));
        }
    }

    /// <summary>
    /// This stub only keeps the context and path, while the real class can also fetch the single
    /// entity.
    /// </summary>
    public class DataServiceQuerySingle<T>
    {
        public DataServiceQuerySingle(DataServiceContext context, string path)
        {
            Context = context;
            Path = path;
        }

        public DataServiceContext Context { get; }

        public string Path { get; }
    }

    public abstract class BaseEntityType
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class OriginalNameAttribute : Attribute
    {
        public OriginalNameAttribute(string originalName)
        {
            OriginalName = originalName;
        }

        public string OriginalName { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute(params string[] keyNames)
        {
            KeyNames = keyNames;
        }

        public string[] KeyNames { get; }
    }
}
