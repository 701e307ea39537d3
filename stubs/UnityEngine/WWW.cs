// Stand-in for UnityEngine.WWW (Unity engine): an HTTP GET, or a file read for plain paths and file:// URLs, done on a worker task. The code's fixed hosts go to GAME_HTTP_HOST, never to themselves.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

		readonly string m_Url;
		readonly Task m_Task;
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url)
		{
			m_Url = url;
			m_Task = Task.Run(() => Fetch(url));
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1f : 0f; } }

		/// <summary>Null when the request succeeded.</summary>
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }

		/// <summary>The body as UTF-8 (a byte order mark is dropped).</summary>
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		public string data { get { return text; } }

		public void Dispose() { }

		/// <summary>The player loop waits here for a coroutine that yielded this request, so runs do not depend on network speed.</summary>
		internal bool WaitDone()
		{
			if (!m_Done) m_Task.Wait(TimeSpan.FromSeconds(30));
			return m_Done;
		}

		void Fetch(string url)
		{
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					string target = Redirect(url);
					if (target == null)
					{
						m_Error = "Cannot resolve destination host";
						return;
					}
					using (HttpResponseMessage response = s_Http.GetAsync(target).GetAwaiter().GetResult())
					{
						m_Bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				else
				{
					string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
					if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
					else m_Error = "Couldn't open file " + path;
				}
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		/// <summary>
		/// http(s) URLs of the hosts the code names (203.0.113.x, api.wipmania.com) go to the host:port in the
		/// environment variable GAME_HTTP_HOST, path kept; with it unset they fail (null). Other URLs are kept.
		/// </summary>
		internal static string Redirect(string url)
		{
			Uri uri = new Uri(url);
			string host = uri.Host.ToLowerInvariant();
			if (!host.StartsWith("203.0.113.") && host != "api.wipmania.com") return url;
			string to = Environment.GetEnvironmentVariable("GAME_HTTP_HOST");
			if (string.IsNullOrWhiteSpace(to)) return null;
			return "http://" + to.Trim() + uri.PathAndQuery;
		}
	}
}
