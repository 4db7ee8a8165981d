// Stand-in for the Unity engine (UnityEngine): WWW sends a real HTTP GET in the background; a
// coroutine that yields it resumes once the reply is in. Setting (host): hosts sends a request for
// a host the code names to an address on this machine instead ("127.0.0.1:port").
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		/// <summary>Host setting: a host the code names → "127.0.0.1:port" on this machine.</summary>
		public static readonly Dictionary<string, string> hosts = new Dictionary<string, string>();
		readonly Task<HttpResponseMessage> request;
		byte[] body;
		string failure;

		public WWW(string url)
		{
			this.url = url;
			var to = new Uri(url);
			if (hosts.TryGetValue(to.Host, out string local)) to = new Uri(to.Scheme + "://" + local + to.PathAndQuery);
			request = http.GetAsync(to);
		}

		public string url { get; }
		public bool isDone => request.IsCompleted;
		public byte[] bytes { get { Finish(); return body ?? Array.Empty<byte>(); } }
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public string error { get { Finish(); return failure; } }

		void Finish()
		{
			if (body != null || failure != null) return;
			try
			{
				HttpResponseMessage reply = request.GetAwaiter().GetResult();
				body = reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e) { failure = e.InnerException?.Message ?? e.Message; }
		}

		/// <summary>Takes the size of the downloaded PNG (a texture keeps its size otherwise).</summary>
		public void LoadImageIntoTexture(Texture2D tex) { tex.ReadSize(bytes); }

		/// <summary>Frees the reply and its body.</summary>
		public void Dispose() { if (request.IsCompletedSuccessfully) request.Result.Dispose(); body = null; }

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
		public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
	}
}
