/*
 * Gives one player's HTTP API through GET requests that return XML. Get makes the path absolute,
 * adds the owner's language as Accept-Language and waits for the answer on the calling thread
 * under a per-call timeout. It turns any failure into null, whether a refusal, an error status, no
 * answer or a body that is not XML. Every outcome is printed when the owner has debug on.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>One player's HTTP API: GET http://address:port/Command, answered in XML.</summary>
    internal class PlayerApi
    {
        /// <summary>
        /// One shared client with no timeout of its own; each call's cancellation token limits it
        /// instead, so 110 s long polls are not cut off by HttpClient's 100 s default.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        /// <summary>
        /// Language and DebugOn are read from the owner on every request, so changes apply from the
        /// next call.
        /// </summary>
        readonly BluOSBase owner;

        public PlayerApi(BluOSBase owner, string address, int port)
        {
            this.owner = owner;
            Address = address;
            Port = port;
        }

        public string Address { get; }
        public int Port { get; }

        /// <summary>A path the player gives (an image, an icon) as an absolute URL.</summary>
        public string Absolute(string path)
        {
            // Null becomes "", and a path that already starts with "http" is kept as it is.
            if (string.IsNullOrEmpty(path) || path.StartsWith("http")) return path ?? "";
            return $"http://{Address}:{Port}{(path.StartsWith("/") ? "" : "/")}{path}";
        }

        /// <summary>The answer's XML, or null when the player does not answer or refuses.</summary>
        public XElement Get(string pathAndQuery, int timeoutSeconds = 5)
        {
            var url = Absolute(pathAndQuery);
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                using (var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)))
                {
                    if (!string.IsNullOrEmpty(owner.Language)) request.Headers.TryAddWithoutValidation("Accept-Language", owner.Language);
                    // Blocks the calling thread until the answer arrives or the token cancels it.
                    using (var response = http.SendAsync(request, cancel.Token).GetAwaiter().GetResult())
                    {
                        Print($"{(int)response.StatusCode} {response.ReasonPhrase}");
                        // The status is printed first, then anything outside 2xx gives null.
                        if (!response.IsSuccessStatusCode) return null;
                        return XElement.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                    }
                }
            }
            catch (Exception e)
            {
                // A timeout ends up here through the cancelled token; the base exception's message
                // is what gets printed.
                Print("no answer (" + e.GetBaseException().Message + ")");
                return null;
            }

            void Print(string outcome)
            {
                if (owner.DebugOn) CrestronConsole.PrintLine($"BluOS GET {url} -> {outcome}");
            }
        }
    }
}
