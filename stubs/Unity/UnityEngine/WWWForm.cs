// Stands in for the Unity engine.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => _fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in _fields)
					sb.Append(sb.Length > 0 ? "&" : "").Append(Networking.UnityWebRequest.EscapeURL(f.Key)).Append('=').Append(Networking.UnityWebRequest.EscapeURL(f.Value));
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
