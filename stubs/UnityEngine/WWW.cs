// Stand-in for the Unity engine (UnityEngine): WWW sends a real HTTP GET in the background; a
// coroutine that yields it resumes once the reply is in.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<HttpResponseMessage> request;
		byte[] body;
		string failure;

		public WWW(string url)
		{
			this.url = url;
			request = http.GetAsync(url);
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

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
		public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
	}
}
