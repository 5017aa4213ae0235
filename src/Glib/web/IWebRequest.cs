using System;
using UnityEngine.Networking;

namespace Brirerix.Glib.web
{
    /// <summary>
    /// One HTTP request made by WebRequestBuidler. RequestLifetime counts seconds from
    /// SendWebRequest until the request is done (or until now while it runs).
    /// </summary>
    public interface IWebRequest : IDisposable
    {
        void SendWebRequest();
        void Abort();
        bool isDone { get; }
        bool isHttpError { get; }
        bool isNetworkError { get; }
        string error { get; }
        long responseCode { get; }
        int timeout { get; set; }
        DownloadHandler downloadHandler { get; }
        float RequestLifetime { get; }
    }
}
