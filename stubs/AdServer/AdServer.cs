// Stand-in for the ad service: answers ads.php with "image address|market address|access" and serves the
// image, a blank JPEG placeholder. It listens on 127.0.0.1; http_proxy=http://127.0.0.1:PORT sends the
// scripts' requests for http://ads.example/... here.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class AdServer
{
	public const string Answer = "http://ads.example/images/TurboChase.jpg|market://details?id=com.example.turbo.chase|1";

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		Start(port);
		Console.WriteLine("ad service stand-in on http://127.0.0.1:" + port);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}

	// Starts listening on a loopback port (0 for a free one) and returns the port.
	public static int Start(int port)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Serve(client));
			}
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string target = reader.ReadLine()?.Split(' ')[1] ?? "/";
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string path = target.StartsWith("http") ? new Uri(target).AbsolutePath : target.Split('?')[0];
			byte[] body = path == "/ads.php" ? Encoding.ASCII.GetBytes(Answer)
				: path.EndsWith(".jpg") ? Blank() : null;
			string head = body == null ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n"
				: $"HTTP/1.1 200 OK\r\nContent-Type: {(path.EndsWith(".jpg") ? "image/jpeg" : "text/plain")}\r\nContent-Length: {body.Length}\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head + "Connection: close\r\n\r\n"));
			if (body != null) stream.Write(body);
		}
	}

	static byte[] Blank()
	{
		using Stream s = typeof(AdServer).Assembly.GetManifestResourceStream("blank.jpg");
		var m = new MemoryStream();
		s.CopyTo(m);
		return m.ToArray();
	}
}
