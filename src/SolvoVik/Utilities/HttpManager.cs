/*
 * Runs UnityWebRequest calls as coroutines on a singleton and reports results through callbacks.
 * Each public Get or Post overload builds a Config with the HTTP method, a download buffer, a JSON
 * body and its Content-Type as needed. DoRequest then builds, sends and disposes the request. A
 * Process method turns the outcome into onComplete, which gets nothing, the raw body text or a
 * JSON-deserialized object, or into onFailed with a status code. The negative codes ERROR,
 * JSON_ERROR and TIMEOUT stand for failures that have no HTTP status. SendRequest is a separate
 * path that waits on a WWW object and reports the status-line code.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace SolvoVik.Utilities
{
    public class HttpManager : Singleton<HttpManager>
    {
        /// <summary>
        /// Receives either an HTTP status outside 200-299 or one of the negative codes below,
        /// together with a message.
        /// </summary>
        public delegate void OnError(long statusCode, string errorMessage);

        /// <summary>
        /// Set as the timeout of every UnityWebRequest built here.
        /// </summary>
        public static readonly int timeOutInSeconds = 180;
        /// <summary>
        /// These are negative so they cannot clash with real HTTP codes: ERROR is a network
        /// failure, JSON_ERROR a body that failed to deserialize, and TIMEOUT a network error
        /// reported as a timeout.
        /// </summary>
        public static readonly long ERROR = -1L;
        public static readonly long JSON_ERROR = -2L;
        public static readonly long TIMEOUT = -3L;

        /// <summary>
        /// Appends the pairs after "?" and joins them with "&amp;". Values are escaped, but keys
        /// are used as given. For example, url "a" with {id:"7", lang:"en"} gives
        /// "a?id=7&amp;lang=en", in the dictionary's enumeration order. An empty dictionary returns
        /// url unchanged.
        /// </summary>
        public static string MakeUrl(string url, IDictionary<string, string> querys)
        {
            if (!querys.Any())
            {
                return url;
            }

            var sb = new StringBuilder(url);
            sb.Append("?");

            var querie = new List<string>();

            foreach (var param in querys)
            {
                querie.Add(string.Format("{0}={1}", param.Key, WWW.EscapeURL(param.Value)));
            }

            var joinedQuery = string.Join("&", querie.ToArray());
            sb.Append(joinedQuery);

            return sb.ToString();
        }

        /// <summary>
        /// No download handler is attached, so the response body is not kept; only success or
        /// failure is reported.
        /// </summary>
        public void Post(string url, System.Action onComplete, OnError onFailed)
        {
            Config config = new Config(method: "POST");

            StartCoroutine(DoRequest(url, config, request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        /// <summary>
        /// Buffers the response so its text can be handed to onComplete unparsed.
        /// </summary>
        public void Post(string url, System.Action<string> onComplete, OnError onFailed)
        {
            Config config = new Config(method: "POST", enableDownload: true);

            StartCoroutine(DoRequest(url, config, request => { ProcessStringResponse(request, onComplete, onFailed); }));
        }

        /// <summary>
        /// The buffered body is deserialized into TResult with Newtonsoft.Json before onComplete is
        /// called.
        /// </summary>
        public void Post<TResult>(string url, System.Action<TResult> onComplete, OnError onFailed)
        {
            Config config = new Config(method: "POST", enableDownload: true);

            StartCoroutine(DoRequest(url, config, request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        /// <summary>
        /// Payload overloads serialize the payload to JSON, send it as a UTF-8 body and set
        /// Content-Type to application/json.
        /// </summary>
        public void Post<TPayload>(string url, TPayload payload, System.Action onComplete, OnError onFailed)
        {
            Config config = new Config(method: "POST", enableUpload: true, enableDownload: true, enableJson: true);

            StartCoroutine(DoRequest(url, config, payload,
                request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        public void Post<TPayload>(string url, TPayload payload, System.Action<string> onComplete, OnError onFailed)
        {
            Config config = new Config(method: "POST", enableUpload: true, enableDownload: true, enableJson: true);

            StartCoroutine(DoRequest(url, config, payload,
                request => { ProcessStringResponse(request, onComplete, onFailed); }));
        }

        public void Post<TPayload, TResult>(string url, TPayload payload, System.Action<TResult> onComplete,
            OnError onFailed)
        {
            Config config = new Config(method: "POST", enableUpload: true, enableDownload: true, enableJson: true);

            StartCoroutine(DoRequest(url, config, payload,
                request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        /// <summary>
        /// The GET overloads match the body-less POST ones in how they report results.
        /// </summary>
        public void Get(string url, System.Action onComplete, OnError onFailed)
        {
            Config config = new Config(method: "GET");

            StartCoroutine(DoRequest(url, config, request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        public void Get(string url, System.Action<string> onComplete, OnError onFailed)
        {
            Config config = new Config(method: "GET", enableDownload: true);

            StartCoroutine(DoRequest(url, config, request => { ProcessStringResponse(request, onComplete, onFailed); }));
        }

        public void Get<TResult>(string url, System.Action<TResult> onComplete, OnError onFailed)
        {
            Config config = new Config(method: "GET", enableDownload: true);

            StartCoroutine(DoRequest(url, config, request => { ProcessResponse(request, onComplete, onFailed); }));
        }

        /// <summary>
        /// Waits for the request, then calls back with its HTTP status (0 when no response came)
        /// and its text.
        /// </summary>
        public void SendRequest(WWW www, System.Action<int, string> callback)
        {
            StartCoroutine(DoRequest(www, callback));
        }

        /// <summary>
        /// Yielding the WWW suspends the coroutine until it finishes. The STATUS header holds the
        /// status line: for "HTTP/1.1 404 Not Found", the second space-separated token parses to
        /// 404. If the header is missing or the token is not a number, statusCode stays 0.
        /// </summary>
        private static IEnumerator DoRequest(WWW www, System.Action<int, string> callback)
        {
            yield return www;
            int statusCode = 0;
            string status;
            if (www.responseHeaders.TryGetValue("STATUS", out status))
            {
                int.TryParse(status.Split(' ')[1], out statusCode);
            }
            callback(statusCode, www.text);
        }

        /// <summary>
        /// Per-request switches read by CreateWebRequest; any switch left at its default false
        /// means no body, no download buffer or no JSON header.
        /// </summary>
        private struct Config
        {
            public Config(string method, bool enableUpload = false, bool enableDownload = false, bool enableJson = false)
            {
                this.method = method;
                this.enableUpload = enableUpload;
                this.enableDownload = enableDownload;
                this.enableJson = enableJson;
            }

            public string method { get; private set; }
            public bool enableUpload { get; private set; }
            public bool enableDownload { get; private set; }
            public bool enableJson { get; private set; }
        }

        private static void EnableJsonContent(UnityWebRequest request)
        {
            request.SetRequestHeader("Content-Type", "application/json");
        }

        private static void EnableUpload(UnityWebRequest request, string payload)
        {
            byte[] bodyRaw = Encoding.UTF8.GetBytes(payload);
            request.uploadHandler = new UploadHandlerRaw(bodyRaw);
        }

        private static void EnableDownload(UnityWebRequest request)
        {
            request.downloadHandler = new DownloadHandlerBuffer();
        }

        /// <summary>
        /// Applies the timeout, the download buffer and the JSON header from config; only the
        /// generic overload below adds an upload body.
        /// </summary>
        private static UnityWebRequest CreateWebRequest(string url, Config config)
        {
            UnityWebRequest request = new UnityWebRequest(url, config.method);
            request.timeout = timeOutInSeconds;

            if (config.enableDownload)
            {
                EnableDownload(request);
            }

            if (config.enableJson)
            {
                EnableJsonContent(request);
            }

            return request;
        }

        private static UnityWebRequest CreateWebRequest<TPayload>(string url, Config config, TPayload payloadData)
        {
            UnityWebRequest request = CreateWebRequest(url, config);
            request.timeout = timeOutInSeconds;

            if (config.enableUpload)
            {
                // A null payload is sent as an empty JSON object, "{}".
                string payload = payloadData == null ? "{}" : JsonConvert.SerializeObject(payloadData);
                EnableUpload(request, payload);
            }

            return request;
        }

        /// <summary>
        /// Send() is yielded until the request completes, so the callback runs on the main thread
        /// with the finished response.
        /// </summary>
        private static IEnumerator DoRequest(string url, Config config, System.Action<UnityWebRequest> callback)
        {
            UnityWebRequest request = CreateWebRequest(url, config);
            yield return request.Send();
            callback(request);
            // The callback has read the response, so the request and its handlers are released.
            request.Dispose();
        }

        private static IEnumerator DoRequest<TPayload>(string url, Config config, TPayload payload,
            System.Action<UnityWebRequest> callback)
        {
            UnityWebRequest request = CreateWebRequest(url, config, payload);
            yield return request.Send();
            callback(request);
            request.Dispose();
        }

        /// <summary>
        /// Returns true when the request failed, after passing the failure to onFailed if there is
        /// one; callers stop processing on true. A network error maps to ERROR, or to TIMEOUT when
        /// the error text is exactly "Request timeout". Otherwise any response code outside 200-299
        /// is passed through: for example, a 404 becomes onFailed(404, error).
        /// </summary>
        private static bool ProcessError(UnityWebRequest request, OnError onFailed)
        {
            if (request.isNetworkError)
            {
                Debug.Log(request.error);
                long statusCode = ERROR;
                if (request.error.Equals("Request timeout"))
                {
                    statusCode = TIMEOUT;
                }
                if (onFailed != null)
                {
                    onFailed(statusCode, request.error);
                }
                return true;
            }
            else
            {
                long statusCode = request.responseCode;
                // 200-299 is OK
                if (statusCode >= 200 && statusCode < 300)
                {
                    return false;
                }
                else
                {
                    if (onFailed != null)
                    {
                        onFailed(statusCode, request.error);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Used when no response data is expected, so success only calls onComplete.
        /// </summary>
        private static void ProcessResponse(UnityWebRequest request, System.Action onComplete, OnError onFailed)
        {
            if (ProcessError(request, onFailed))
            {
                return;
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private static void ProcessResponse<T>(UnityWebRequest request, System.Action<T> onComplete, OnError onFailed)
        {
            if (ProcessError(request, onFailed))
            {
                return;
            }
            if (onComplete != null)
            {
                // This flag separates a parse failure from an exception thrown inside onComplete.
                // Only a parse failure reaches onFailed as JSON_ERROR; an exception from the
                // callback is caught and not reported.
                bool jsonDeserialized = false;
                try
                {
                    string content = request.downloadHandler.text;
                    T data = JsonConvert.DeserializeObject<T>(content);
                    jsonDeserialized = true;
                    onComplete(data);
                }
                catch (System.Exception e)
                {
                    if (!jsonDeserialized && onFailed != null)
                    {
                        onFailed(JSON_ERROR, e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the buffered body text to onComplete without parsing it.
        /// </summary>
        private static void ProcessStringResponse(UnityWebRequest request, System.Action<string> onComplete,
            OnError onFailed)
        {
            if (ProcessError(request, onFailed))
            {
                return;
            }
            if (onComplete != null)
            {
                string data = request.downloadHandler.text;
                onComplete(data);
            }
        }
    }
}
