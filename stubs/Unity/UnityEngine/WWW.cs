// Stands in for the Unity engine: WWW, a real HTTP GET run in the background. A coroutine that yields it
// resumes once it is done. With the host's network off (Engine.Online false) it fails at once.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false })
		{
			Timeout = TimeSpan.FromSeconds(30)
		};

		private readonly object gate = new object();
		private bool mDone;
		private string mError;
		private byte[] mBytes = new byte[0];
		private Task task;

		public WWW(string url)
		{
			if (!Engine.Online)
			{
				Finish(null, "Cannot resolve destination host");
				return;
			}
			task = Task.Run(() => Fetch(url));
		}

		private async Task Fetch(string address)
		{
			try
			{
				using (HttpResponseMessage reply = await client.GetAsync(address))
				{
					byte[] body = await reply.Content.ReadAsByteArrayAsync();
					int code = (int)reply.StatusCode;
					Finish(body, reply.IsSuccessStatusCode ? null : code + " " + reply.ReasonPhrase);
				}
			}
			catch (Exception e)
			{
				Finish(null, e.InnerException != null ? e.InnerException.Message : e.Message);
			}
		}

		private void Finish(byte[] body, string error)
		{
			lock (gate)
			{
				mBytes = body ?? new byte[0];
				mError = error;
				mDone = true;
			}
		}

		/// <summary>The engine lets a request finish within the frame that waits on it (up to its timeout).</summary>
		internal void Await()
		{
			if (task != null) task.Wait();
		}

		public bool isDone { get { lock (gate) return mDone; } }
		public string error { get { lock (gate) return mError; } }
		public string text { get { lock (gate) return Encoding.UTF8.GetString(mBytes); } }

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
