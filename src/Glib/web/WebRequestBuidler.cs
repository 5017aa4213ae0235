/*
 * Wraps each UnityWebRequest in a private WebRequest that times it from SendWebRequest until
 * isDone first reads true. Configure hooks onTick to a dispatcher's TICK and sets the metrics
 * target, and create watches metrics-flagged requests only while a dispatcher is set. Each tick
 * drops disposed requests and adds each finished one's outcome, bytes and lifetime to those
 * metrics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Glib.src.utils;
using UnityEngine;
using UnityEngine.Networking;

namespace Brirerix.Glib.web
{
    /// <summary>
    /// Makes the client's web requests over UnityWebRequest. A request made with metrics=true is
    /// watched on each tick once Configure has run, and counted in the metrics when done.
    /// </summary>
    public static class WebRequestBuidler
    {
        public static readonly WebRequestMetrics RequestMetrics = new WebRequestMetrics();

        private static ITickDispatcher _tick;
        private static WebRequestMetrics _metrics;
        private static readonly List<WebRequest> _watched = new List<WebRequest>();

        /// <summary>A second call moves the watching to the new tick dispatcher.</summary>
        public static void Configure(ITickDispatcher tick, WebRequestMetrics metrics)
        {
            // Removing onTick from the old dispatcher first keeps it from running on two
            // dispatchers after a second call.
            _tick?.TICK.remove(onTick);
            _tick = tick;
            _metrics = metrics;
            _tick?.TICK.add(onTick);
        }

        public static IWebRequest Get(string url, bool metrics = false) => create(UnityWebRequest.Get(url), metrics);

        public static IWebRequest Get(Uri uri, bool metrics = false) => create(UnityWebRequest.Get(uri.AbsoluteUri), metrics);

        public static IWebRequest GetAssetBundle(string url, bool metrics = false)
        {
            return create(UnityWebRequestAssetBundle.GetAssetBundle(url), metrics);
        }

        /// <summary>With a hash the bundle goes through Unity's bundle cache under that version.</summary>
        public static IWebRequest GetAssetBundle(string url, Hash128 hash, uint crc = 0, bool metrics = false)
        {
            return create(UnityWebRequestAssetBundle.GetAssetBundle(url, hash, crc), metrics);
        }

        private static IWebRequest create(UnityWebRequest request, bool metrics)
        {
            var result = new WebRequest(request);
            // Without a dispatcher nothing would drain the list, so the request is not watched;
            // one made before Configure is never counted.
            if (metrics && _tick != null) _watched.Add(result);
            return result;
        }

        private static void onTick()
        {
            // Walking backwards lets RemoveAt drop entries without skipping the one after.
            for (int i = _watched.Count - 1; i >= 0; i--)
            {
                var request = _watched[i];
                if (request.IsDisposed)
                {
                    _watched.RemoveAt(i);
                    continue;
                }
                // Reading isDone here also stops the stopwatch, so the lifetime counted ends no
                // later than this tick.
                if (!request.isDone) continue;
                _watched.RemoveAt(i);
                // Leaving the list first means a request is counted at most once; with no metrics
                // set it is never counted.
                if (_metrics == null) continue;
                if (request.isHttpError || request.isNetworkError)
                    _metrics.Failed++;
                else
                    _metrics.Succeeded++;
                // Example: a failed request that got 300 bytes in 0.5 s still adds 300 to Bytes
                // and 0.5 to Seconds.
                _metrics.Bytes += (long)request.Request.downloadedBytes;
                _metrics.Seconds += request.RequestLifetime;
            }
        }

        private class WebRequest : IWebRequest
        {
            public readonly UnityWebRequest Request;
            private readonly Stopwatch _lifetime = new Stopwatch();
            public bool IsDisposed;

            public WebRequest(UnityWebRequest request)
            {
                Request = request;
            }

            public void SendWebRequest()
            {
                _lifetime.Restart();
                Request.SendWebRequest();
            }

            public void Abort() => Request.Abort();

            public bool isDone
            {
                get
                {
                    // Stop on the first done read fixes Elapsed; later reads leave it unchanged.
                    if (Request.isDone) _lifetime.Stop();
                    return Request.isDone;
                }
            }

            public bool isHttpError => Request.isHttpError;
            public bool isNetworkError => Request.isNetworkError;
            public string error => Request.error;
            public long responseCode => Request.responseCode;
            public DownloadHandler downloadHandler => Request.downloadHandler;
            public float RequestLifetime => (float)_lifetime.Elapsed.TotalSeconds;

            public int timeout
            {
                get => Request.timeout;
                set => Request.timeout = value;
            }

            public void Dispose()
            {
                // Flagged before disposing so the next tick drops this request without reading it.
                IsDisposed = true;
                Request.Dispose();
            }
        }
    }
}
