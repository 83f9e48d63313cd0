// Stand-in for the studio's ad server, which can't be had here: an HTTP proxy on 127.0.0.1 that
// answers the ad address with its arguments joined by "###" (package, then image address) and
// every other address with a blank placeholder image.
// Usage: AdServer <port> <package> [<image address>]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class AdServer
{
	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]), string.Join("###", args.Skip(1)));
		Console.WriteLine("Ad server on 127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Start(int port, string answer)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				using (TcpClient client = await listener.AcceptTcpClientAsync())
					Answer(client.GetStream(), answer);
			}
		});
		return listener;
	}

	static void Answer(NetworkStream stream, string answer)
	{
		StreamReader reader = new StreamReader(stream);
		string request = reader.ReadLine();
		while (!string.IsNullOrEmpty(reader.ReadLine()))
		{
		}
		byte[] body = request.Contains("/ads_xml/xml.php") ? Encoding.UTF8.GetBytes(answer) : File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "blank.png"));
		stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
		stream.Write(body);
	}
}
