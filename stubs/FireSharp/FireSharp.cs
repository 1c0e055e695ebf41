// Stand-in for the FireSharp package (not served here; a client of a realtime database server):
// GetAsync answers the JSON stored at the path in a local JSON document, named by the setting
// GOFAST_REALTIME_DB (an environment variable), and an empty body where there is none.
using System;
using System.IO;
using System.Threading.Tasks;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FireSharp.Interfaces
{
    public interface IFirebaseConfig
    {
        string AuthSecret { get; set; }
        string BasePath { get; set; }
    }

    public interface IFirebaseClient
    {
        Task<FirebaseResponse> GetAsync(string path);
    }
}

namespace FireSharp.Config
{
    public class FirebaseConfig : IFirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        public FirebaseResponse(string body)
        {
            Body = body;
        }

        public string Body { get; }
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        private readonly IFirebaseConfig config;

        public FirebaseClient(IFirebaseConfig config)
        {
            this.config = config;
        }

        public async Task<FirebaseResponse> GetAsync(string path)
        {
            string document = Environment.GetEnvironmentVariable("GOFAST_REALTIME_DB");
            if (string.IsNullOrEmpty(document) || !File.Exists(document))
                return new FirebaseResponse("");
            JToken node = JToken.Parse(await File.ReadAllTextAsync(document));
            foreach (string key in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                node = (node as JObject)?[key];
            return new FirebaseResponse(node == null ? "" : node.ToString(Formatting.None));
        }
    }
}
