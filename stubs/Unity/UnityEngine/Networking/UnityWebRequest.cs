// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	// Fetches over HTTP with HttpClient and reads file: URLs from disk, off the main thread; the results are taken up
	// on the main thread. An asset bundle fetched with a hash is kept in, and read back from, the Caching folder.
	public class UnityWebRequest : IDisposable
	{
		public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST";

		static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });
		readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		Dictionary<string, string> _responseHeaders;
		CancellationTokenSource _cts;
		volatile bool _done;
		UnityWebRequestAsyncOperation _op;

		public UnityWebRequest() { method = kHttpVerbGET; }
		public UnityWebRequest(string url) : this() { this.url = url; }
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public bool disposeDownloadHandlerOnDispose { get; set; } = true;
		public bool disposeUploadHandlerOnDispose { get; set; } = true;
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		internal Hash128 cacheHash;

		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isDone => _done;
		public bool isNetworkError { get; private set; }
		public bool isHttpError => responseCode >= 400;
		public float downloadProgress => _done ? 1f : 0f;
		public ulong downloadedBytes { get; private set; }

		public void SetRequestHeader(string name, string value) => _headers[name] = value;
		public string GetResponseHeader(string name) => _responseHeaders != null && _responseHeaders.TryGetValue(name, out string v) ? v : null;

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (_op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
			_op = new UnityWebRequestAsyncOperation(this);
			_cts = new CancellationTokenSource();
			if (timeout > 0) _cts.CancelAfter(TimeSpan.FromSeconds(timeout));
			Task.Run(() => Run(_cts.Token));
			return _op;
		}

		async Task Run(CancellationToken token)
		{
			byte[] body = null;
			try
			{
				string cached = downloadHandler is DownloadHandlerAssetBundle && cacheHash.isValid ? Caching.CachedFile(url, cacheHash) : null;
				if (cached != null && File.Exists(cached)) { body = File.ReadAllBytes(cached); responseCode = 200; }
				else if (Uri.TryCreate(url, UriKind.Absolute, out Uri u) && u.IsFile) body = await ReadFile(u.LocalPath, token);
				else if (!Uri.TryCreate(url, UriKind.Absolute, out u)) body = await ReadFile(url, token);
				else body = await Fetch(token);
				if (cached != null && error == null && !File.Exists(cached)) File.WriteAllBytes(cached, body);
			}
			catch (OperationCanceledException) { Fail(_aborted ? "Request aborted" : "Request timeout"); }
			catch (Exception e) when (e is HttpRequestException || e is IOException || e is UnauthorizedAccessException) { Fail(e.InnerException?.Message ?? e.Message); }
			downloadedBytes = (ulong)(body?.Length ?? 0);
			downloadHandler?.Receive(body ?? new byte[0]);
			_done = true;
		}

		async Task<byte[]> ReadFile(string path, CancellationToken token)
		{
			if (!File.Exists(path)) { Fail("Cannot connect to destination host"); return null; }
			byte[] data = await File.ReadAllBytesAsync(path, token);
			responseCode = 200;
			return data;
		}

		async Task<byte[]> Fetch(CancellationToken token)
		{
			var msg = new HttpRequestMessage(new HttpMethod(method), url);
			if (uploadHandler?.data != null)
			{
				msg.Content = new ByteArrayContent(uploadHandler.data);
				if (uploadHandler.contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
			}
			foreach (KeyValuePair<string, string> h in _headers)
				if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value) && msg.Content != null) { msg.Content.Headers.Remove(h.Key); msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
			using (HttpResponseMessage resp = await client.SendAsync(msg, token))
			{
				responseCode = (long)resp.StatusCode;
				var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (var h in resp.Headers) headers[h.Key] = string.Join(", ", h.Value);
				foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
				_responseHeaders = headers;
				byte[] data = await resp.Content.ReadAsByteArrayAsync(token);
				if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase;
				return data;
			}
		}

		bool _aborted;
		void Fail(string message) { error = message; isNetworkError = true; }

		public void Abort()
		{
			if (_done || _cts == null) return;
			_aborted = true;
			_cts.Cancel();
		}

		public void Dispose()
		{
			Abort();
			if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
			if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
		}

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
		public static UnityWebRequest Post(string uri, string postData) =>
			new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" });
		public static string EscapeURL(string s) => s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+");
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; Watch(() => request.isDone); }
		public UnityWebRequest webRequest { get; }
	}

	public static class UnityWebRequestAssetBundle
	{
		public static UnityWebRequest GetAssetBundle(string uri) => GetAssetBundle(uri, 0u);
		public static UnityWebRequest GetAssetBundle(string uri, uint crc) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null);
		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc = 0) =>
			new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, hash, crc), null) { cacheHash = hash };
	}

	public class DownloadHandler : IDisposable
	{
		byte[] _data;
		public bool isDone { get; private set; }
		public byte[] data => GetData();
		public string text => GetText();
		protected virtual byte[] GetData() => _data;
		protected virtual string GetText() => _data == null ? null : Encoding.UTF8.GetString(_data);
		internal virtual void Receive(byte[] bytes) { _data = bytes; isDone = true; }
		public virtual void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		readonly string _url;
		AssetBundle _bundle;
		bool _opened;
		public DownloadHandlerAssetBundle(string url, uint crc) { _url = url; }
		public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { _url = url; }
		// The bundle is opened on first read, on the main thread.
		public AssetBundle assetBundle
		{
			get
			{
				if (!_opened && isDone && base.GetData() is byte[] b && b.Length > 0) { _opened = true; _bundle = AssetBundle.Open(b, Path.GetFileName(_url.Split('?')[0])); }
				return _bundle;
			}
		}
	}

	public class UploadHandler : IDisposable
	{
		public byte[] data { get; protected set; }
		public string contentType { get; set; }
		public void Dispose() { }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}
}
