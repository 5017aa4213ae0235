// Stands in for the Unity engine.
using System;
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
		public const string kHttpVerbGET = "GET";

		static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });
		CancellationTokenSource _cts;
		volatile bool _done;
		UnityWebRequestAsyncOperation _op;

		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler)
		{
			this.url = url; this.method = method; this.downloadHandler = downloadHandler;
		}

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		internal Hash128 cacheHash;

		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isDone => _done;
		public bool isNetworkError { get; private set; }
		public bool isHttpError => responseCode >= 400;
		public ulong downloadedBytes { get; private set; }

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
			// downloadedBytes stays 0 until the whole body has arrived, while Unity counts bytes
			// as they come in.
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
			using (HttpResponseMessage resp = await client.SendAsync(msg, token))
			{
				responseCode = (long)resp.StatusCode;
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
			downloadHandler?.Dispose();
		}

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer());
		public static string EscapeURL(string s) => s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+");
	}

	/// <summary>
	/// Unity's UnityWebRequestAsyncOperation also exposes webRequest; this one only waits for
	/// isDone and gives no way back to the request.
	/// </summary>
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { Watch(() => request.isDone); }
	}

	public static class UnityWebRequestAssetBundle
	{
		public static UnityWebRequest GetAssetBundle(string uri) => GetAssetBundle(uri, 0u);
		public static UnityWebRequest GetAssetBundle(string uri, uint crc) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc));
		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc = 0) =>
			new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, hash, crc)) { cacheHash = hash };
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

	/// <summary>
	/// data and text give the raw bytes here, while Unity's DownloadHandlerAssetBundle throws
	/// NotSupportedException for both.
	/// </summary>
	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		readonly string _url;
		AssetBundle _bundle;
		bool _opened;
		/// <summary>
		/// The crc is ignored here; Unity checks a downloaded bundle against a nonzero CRC and
		/// fails the load when they differ.
		/// </summary>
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
}
