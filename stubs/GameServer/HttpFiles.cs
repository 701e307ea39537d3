// Stand-in for the game's server: the HTTP file server (server list, notice, asset bundles) on loopback.

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>
	/// A tiny HTTP/1.0 GET/HEAD server: the URL path maps onto a folder (the www root); anything else is 404.
	/// One request per connection, answered on a background task.
	/// </summary>
	public static class HttpFiles
	{
		public static int Start(IPAddress address, int port, string root)
		{
			TcpListener listener = new TcpListener(address, port);
			listener.Start();
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient client = await listener.AcceptTcpClientAsync();
					_ = Task.Run(() => Serve(client, root));
				}
			});
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		static void Serve(TcpClient client, string root)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string request = reader.ReadLine() ?? string.Empty;
					string line;
					while (!string.IsNullOrEmpty(line = reader.ReadLine()))
					{
					}
					string[] parts = request.Split(' ');
					string path = parts.Length > 1 ? parts[1] : "/";
					int cut = path.IndexOfAny(new char[] { '?', '#' });
					if (cut >= 0)
						path = path.Substring(0, cut);
					if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
						path = path.Substring(path.IndexOf('/', 7) < 0 ? path.Length : path.IndexOf('/', 7));
					path = Uri.UnescapeDataString(path);
					string file = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
					bool ok = (parts[0] == "GET" || parts[0] == "HEAD") && file.StartsWith(Path.GetFullPath(root)) && File.Exists(file);
					byte[] body = ok ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found\n");
					string head = (ok ? "HTTP/1.0 200 OK" : "HTTP/1.0 404 Not Found") + "\r\nContent-Type: application/octet-stream\r\nContent-Length: "
						+ body.Length + "\r\nConnection: close\r\n\r\n";
					byte[] headBytes = Encoding.ASCII.GetBytes(head);
					stream.Write(headBytes, 0, headBytes.Length);
					if (parts[0] != "HEAD")
						stream.Write(body, 0, body.Length);
					Console.WriteLine("HTTP " + parts[0] + " " + path + " -> " + (ok ? "200 " + body.Length + " bytes" : "404"));
				}
				catch (Exception e)
				{
					Console.WriteLine("HTTP error: " + e.Message);
				}
			}
		}
	}
}
