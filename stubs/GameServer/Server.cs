// Stand-in for the game's web server: serves GET /Service.svc/<Method>?query over HTTP on loopback.
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace GameServer
{
	/// <summary>
	/// Starts the server for the console program and for tests: Start gives the listener, whose
	/// Stop or Close ends it.
	/// </summary>
	public static class Server
	{
		/// <summary>Listens on prefix (a loopback address such as http://127.0.0.1:8090/) with fresh state.</summary>
		public static HttpListener Start(string prefix)
		{
			if (!prefix.EndsWith("/"))
				prefix += "/";
			if (!new Uri(prefix).IsLoopback)
				throw new ArgumentException("The server listens on loopback only, not " + prefix);
			State state = new State(new Settings(), prefix.TrimEnd('/'));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Thread thread = new Thread(() => Serve(listener, state));
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		static void Serve(HttpListener listener, State state)
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return; // stopped
				}
				Answer(context, state);
			}
		}

		static void Answer(HttpListenerContext context, State state)
		{
			const string root = "/Service.svc/";
			int status = 200;
			string type = "application/json";
			string body;
			string url = context.Request.RawUrl;
			int query = url.IndexOf('?');
			string path = query < 0 ? url : url.Substring(0, query);
			int at = path.IndexOf(root, StringComparison.OrdinalIgnoreCase);
			string method = at < 0 ? string.Empty : path.Substring(at + root.Length);
			try
			{
				object reply = state.Handle(method, HttpUtility.ParseQueryString(query < 0 ? string.Empty : url.Substring(query)));
				if (reply == null)
					status = 404;
				if (reply is string)
					type = "text/plain";
				body = reply == null ? string.Empty : reply as string ?? JsonConvert.SerializeObject(reply);
			}
			catch (Exception ex)
			{
				status = 500;
				type = "text/plain";
				body = ex.Message;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = type + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			try
			{
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// the game went away before the answer
			}
		}
	}
}
