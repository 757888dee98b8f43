// Stand-in for the house-ad server at ads.example: not the ad service, a plain server on 127.0.0.1 that answers the
// game's three requests, asked in proxy form (the whole URL on the request line): the banner request with
// "ad-vg-<click URL>-vg-<image URL>", the image URL with the image file's bytes, the click URL with givelink=1 with
// the link. Start: dotnet run --project stubs/adserver -- IMAGE LINK PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class AdServer
{
	public static void Main(string[] args)
	{
		Start(int.Parse(args[2]), File.ReadAllBytes(args[0]), args[1]);
		Console.WriteLine("ad server on 127.0.0.1:" + args[2]);
		Thread.Sleep(Timeout.Infinite);
	}

	// Listens on 127.0.0.1 at that port (0: a free one, which the listener's LocalEndpoint tells).
	public static TcpListener Start(int port, byte[] image, string link)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				var client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Answer(client, image, link));
			}
		});
		return listener;
	}

	static void Answer(TcpClient client, byte[] image, string link)
	{
		using (client)
		{
			var stream = client.GetStream();
			var reader = new StreamReader(stream);
			var url = reader.ReadLine().Split(' ')[1];
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			var body = url.Contains("givelink=1") ? Encoding.UTF8.GetBytes(link)
				: url.EndsWith("/banner") ? image
				: url.Contains("/md.request.php?") ? Encoding.UTF8.GetBytes("ad-vg-http://ads.example/click.php?id=1-vg-http://ads.example/banner")
				: null;
			var status = body == null ? "404 Not Found" : "200 OK";
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + (body?.Length ?? 0) + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body ?? new byte[0]);
		}
	}
}
