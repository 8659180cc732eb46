using System;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// The boot connectivity check (FirstLoading.InitConnection): a TCP connect to the game's socket
/// address, or to GAME_SERVER_HOST (host:port) when that is set. Connect runs on the caller's
/// thread, the frame loop, waits at most 3 s and then raises ConnectSuccess or ConnectError there,
/// so the handlers may touch scene objects.
/// </summary>
public class SocketConnector
{
	public event EventHandler ConnectSuccess;
	public event EventHandler ConnectError;

	private EndPoint endPoint;
	private Socket socket;

	public SocketConnector(IPEndPoint ep)
	{
		endPoint = ep;
	}

	public void Connect()
	{
		EndPoint target = endPoint;
		string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
		if (!string.IsNullOrEmpty(host))
		{
			int colon = host.LastIndexOf(':');
			target = new DnsEndPoint(host.Substring(0, colon), int.Parse(host.Substring(colon + 1)));
		}

		if (socket != null)
			socket.Close();
		socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
		bool connected = false;
		try
		{
			connected = socket.ConnectAsync(target).Wait(3000);
		}
		catch (Exception)
		{
		}
		if (!connected)
			socket.Close();

		EventHandler handler = connected ? ConnectSuccess : ConnectError;
		if (handler != null)
			handler(this, EventArgs.Empty);
	}
}
