// Stands in for the resource server, the discovery service (whereToConnect) and the log/statistics services.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	internal class HttpServer
	{
		readonly HttpListener _listener = new HttpListener();

		public HttpServer(string prefix)
		{
			_listener.Prefixes.Add(prefix);
			_listener.Start();
			Task.Run(Loop);
		}

		public void Stop()
		{
			try { _listener.Close(); } catch (Exception) { }
		}

		async Task Loop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext c;
				try { c = await _listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(c));
			}
		}

		static void Answer(HttpListenerContext c)
		{
			try
			{
				string raw = c.Request.RawUrl ?? "/";
				int q = raw.IndexOf('?');
				string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
				string query = q < 0 ? "" : Uri.UnescapeDataString(raw.Substring(q + 1));
				// /<branch>/<version>/<path from the project root>
				string[] parts = path.TrimStart('/').Split('/', 3);
				string local = parts.Length == 3 && !parts[2].Contains("..") ? Path.Combine(Servers.Root, parts[2]) : null;
				bool hidden = parts.Length == 3 && Servers.IsHidden(parts[2]);
				if (query.Contains("\"whereToConnect\""))
					Send(c, 200, "{\"status\":" + Servers.DiscoveryStatus + ",\"ip\":\"127.0.0.1\",\"port\":8448,\"servers\":\"http://127.0.0.1:8080/\"}");
				else if (local != null && !hidden && File.Exists(local))
					Send(c, 200, File.ReadAllBytes(local));
				else if (local != null && !hidden && parts[2].StartsWith("asset_bundles/") && Directory.Exists(local))
					Send(c, 200, Zip(local, Path.GetFileName(local.TrimEnd('/'))));
				else if (local != null && (parts[2].StartsWith("asset_bundles/") || parts[2].StartsWith("Assets/")))
				{
					Servers.Log("http 404 " + path);
					Send(c, 404, "");
				}
				else
				{
					Servers.Log("http " + c.Request.HttpMethod + " " + path + (query == "" ? "" : " " + query));
					Send(c, 200, "{}");
				}
			}
			catch (Exception e)
			{
				Servers.Log("http error " + e.Message);
				try { c.Response.Abort(); } catch (Exception) { }
			}
		}

		// The bundle folder as a zip: entries relative to the folder, the archive comment = the bundle's name.
		static byte[] Zip(string dir, string name)
		{
			var ms = new MemoryStream();
			using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				zip.Comment = name;
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
					zip.CreateEntryFromFile(f, Path.GetRelativePath(dir, f).Replace('\\', '/'));
			}
			return ms.ToArray();
		}

		static void Send(HttpListenerContext c, int status, string text) => Send(c, status, Encoding.UTF8.GetBytes(text));

		static void Send(HttpListenerContext c, int status, byte[] data)
		{
			c.Response.StatusCode = status;
			c.Response.ContentLength64 = data.Length;
			c.Response.OutputStream.Write(data, 0, data.Length);
			c.Response.Close();
		}
	}
}
