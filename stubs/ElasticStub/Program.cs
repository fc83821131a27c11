// Stand-in for Elasticsearch (no served package runs one): a small server on http://localhost:9200 that
// answers as a 7.17 node and keeps its indices in memory. It serves the calls that Form1 makes through
// NEST: DELETE /{index}, PUT /{index} with its mappings, and GET /{index} to read them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ElasticStub
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> indices = new Dictionary<string, string>();

        static void Main()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:9200/");
            listener.Start();
            Console.WriteLine("Elasticsearch stand-in on http://localhost:9200");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    string index = context.Request.Url.AbsolutePath.Trim('/');
                    var (status, answer) = Handle(context.Request.HttpMethod, index, body);
                    var response = context.Response;
                    response.StatusCode = status;
                    response.ContentType = "application/json; charset=UTF-8";
                    response.Headers["X-Elastic-Product"] = "Elasticsearch";
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    response.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        private static (int, string) Handle(string method, string index, string body)
        {
            if (index == "")
            {
                return (200, "{\"name\":\"stand-in\",\"cluster_name\":\"stand-in\",\"version\":{\"number\":\"7.17.5\",\"build_flavor\":\"default\"},\"tagline\":\"You Know, for Search\"}");
            }
            switch (method)
            {
                case "PUT":
                    if (indices.ContainsKey(index)) return Error(400, "resource_already_exists_exception", $"index [{index}] already exists");
                    // The body is kept exactly as sent and GET returns it unchanged, whereas
                    // Elasticsearch answers GET /{index} with aliases, mappings and settings in
                    // its own form, defaults filled in.
                    indices[index] = body == "" ? "{}" : body;
                    return (200, $"{{\"acknowledged\":true,\"shards_acknowledged\":true,\"index\":\"{index}\"}}");
                case "DELETE":
                    if (!indices.Remove(index)) return Error(404, "index_not_found_exception", $"no such index [{index}]");
                    return (200, "{\"acknowledged\":true}");
                case "GET":
                    if (!indices.TryGetValue(index, out string stored)) return Error(404, "index_not_found_exception", $"no such index [{index}]");
                    return (200, $"{{\"{index}\":{stored}}}");
                // Any other method, HEAD included, gets 405 here, while Elasticsearch answers HEAD
                // /{index} with 200 or 404 depending on whether the index exists.
                default:
                    return Error(405, "method_not_allowed", $"{method} is not served by this stand-in");
            }
        }

        private static (int, string) Error(int status, string type, string reason)
        {
            string cause = $"{{\"type\":\"{type}\",\"reason\":\"{reason}\"}}";
            return (status, $"{{\"error\":{{\"root_cause\":[{cause}],\"type\":\"{type}\",\"reason\":\"{reason}\"}},\"status\":{status}}}");
        }
    }
}
