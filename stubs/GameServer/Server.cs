// Stand-in for the game's server and CDN (server not available): a small HTTP server on 127.0.0.1.
// GET /dynamic/<version>/gameConst.fuobj answers a zip of the data folder (the bundle the boot downloads; 404
// without the folder), any other GET answers 200 (the connectivity check), a bare TCP connect is simply accepted
// (the boot socket).
// POST / carries [cmdId int32 BE][Fhash int32 BE][payload FBEncode]; the command goes to the method Cmd<cmdId>
// of this class: static int CmdNNN(FBDecode req, Player p, FBEncode res) puts its answer fields in res and returns
// 0, or returns a ServerErrorCode to refuse. The answer is key 0 the command id, key 1 success, key 2 the code.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

public static partial class GameServer
{
	public const int OK = 0;
	// The code whose fail text says the player has not enough (ServerErrorCode: -8 shows "not enough" with a question).
	public const int NOT_ENOUGH = ServerErrorCode.NEW_VERSION;

	// The client version the server expects (the client's own when its version file is missing).
	public static string clientVersion = "0.0.1";

	public static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	public static readonly object sync = new object();
	public static string dataDir;

	// The price table the login gives (GameInstance.gamePrices, slot DefineIDs.GAME_PRICE_*): per slot the object
	// id, the material (DefineIDs.MATERIAL_*), the amount and a bonus (a star pack's promotion percent).
	public static readonly int[] gamePrices = {
		DefineIDs.GAME_PRICE_SHOP_YOLO_BOX, DefineIDs.MATERIAL_DIAMOND, 30, 0,
		DefineIDs.GAME_PRICE_SHOP_BANANA_BOX, DefineIDs.MATERIAL_STAR, 1000, 0,
		DefineIDs.GAME_PRICE_BATTLE_REBORN, DefineIDs.MATERIAL_DIAMOND, 5, 0,
		DefineIDs.GAME_PRICE_RECHARGE_STAMINAR, DefineIDs.MATERIAL_DIAMOND, 10, 0,
		DefineIDs.GAME_PRICE_FEED_FACEBOOK, DefineIDs.MATERIAL_STAR, 200, 0,
		DefineIDs.GAME_PRICE_STAR_PACKAGE_1, DefineIDs.MATERIAL_DIAMOND, 10, 0,
		DefineIDs.GAME_PRICE_STAR_PACKAGE_2, DefineIDs.MATERIAL_DIAMOND, 50, 20,
		DefineIDs.GAME_PRICE_DAILYGIFT_1ST, DefineIDs.MATERIAL_DIAMOND, 2, 0,
		DefineIDs.GAME_PRICE_DAILYGIFT_2ND, DefineIDs.MATERIAL_DIAMOND, 4, 0,
		DefineIDs.GAME_PRICE_DAILYGIFT_3RD, DefineIDs.MATERIAL_DIAMOND, 8, 0,
		DefineIDs.GAME_PRICE_MISSION_AUTO_PASS, DefineIDs.MATERIAL_DIAMOND, 5, 0,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_BODY, DefineIDs.MATERIAL_DIAMOND, 40, 0,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_WINGS, DefineIDs.MATERIAL_DIAMOND, 40, 0,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_GUN, DefineIDs.MATERIAL_DIAMOND, 40, 0,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_ENGINE, DefineIDs.MATERIAL_DIAMOND, 40, 0,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_CAPTAIN, DefineIDs.MATERIAL_DIAMOND, 40, 0,
	};

	// Boost item prices (GameInstance.boostItemPrices), one row per DefineIDs.ITEMBOOST_ID_*, same columns.
	public static readonly int[] boostPrices = {
		DefineIDs.ITEMBOOST_ID_NUCLEAR, DefineIDs.MATERIAL_STAR, 300, 0,
		DefineIDs.ITEMBOOST_ID_LAZER, DefineIDs.MATERIAL_STAR, 300, 0,
		DefineIDs.ITEMBOOST_ID_RAINOFFIRE, DefineIDs.MATERIAL_STAR, 300, 0,
		DefineIDs.ITEMBOOST_ID_SHIELD, DefineIDs.MATERIAL_STAR, 200, 0,
		DefineIDs.ITEMBOOST_ID_X2_STAR, DefineIDs.MATERIAL_DIAMOND, 2, 0,
		DefineIDs.ITEMBOOST_ID_X2_EXP, DefineIDs.MATERIAL_DIAMOND, 2, 0,
		DefineIDs.ITEMBOOST_ID_MAGNET, DefineIDs.MATERIAL_STAR, 200, 0,
	};

	// Promotion percent per in-app diamond pack (GameInstance.IAPPromotion): pairs of pack id, percent.
	public static readonly int[] iapPromotion = {
		DefineIDs.GAME_RATES_PACK_DYEL, 0,
		DefineIDs.GAME_RATES_PACK_CHALLENGES_ACCEPTED, 10,
		DefineIDs.GAME_RATES_PACK_YUNO_GETTHIS, 20,
		DefineIDs.GAME_RATES_PACK_OH_LORD_JESUS_IT_A_FIRE, 30,
		DefineIDs.GAME_RATES_PACK_NSFW, 40,
		DefineIDs.GAME_RATE_PACK_FAP, 50,
	};

	static HttpListener listener;
	static InventoryItemData items;
	static string itemsDir;

	public static int Main(string[] args)
	{
		int port = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("listening on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	public static int Start(int port = 0, string dataDir = null)
	{
		GameServer.dataDir = dataDir ?? FindDataDir();
		players.Clear();
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		HttpListener own = listener;
		new Thread(() => Serve(own)) { IsBackground = true, Name = "GameServer" }.Start();
		return port;
	}

	public static void Stop()
	{
		if (listener == null)
			return;
		listener.Close();
		listener = null;
	}

	static string FindDataDir()
	{
		foreach (string start in new string[] { AppContext.BaseDirectory, Environment.CurrentDirectory })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				if (File.Exists(Path.Combine(d.FullName, "Game.slnx")))
					return Path.Combine(d.FullName, "data");
		return Path.Combine(Environment.CurrentDirectory, "data");
	}

	static void Serve(HttpListener own)
	{
		while (own.IsListening)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = own.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Answer(ctx);
				ctx.Response.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] " + e);
				ctx.Response.Abort();
			}
		}
	}

	static void Answer(HttpListenerContext ctx)
	{
		byte[] body = new byte[0];
		string path = ctx.Request.Url.AbsolutePath;
		if (ctx.Request.HttpMethod == "POST")
		{
			MemoryStream input = new MemoryStream();
			ctx.Request.InputStream.CopyTo(input);
			body = Run(input.ToArray());
			if (body == null)
			{
				ctx.Response.StatusCode = 400;
				return;
			}
		}
		else if (path.StartsWith("/dynamic/") && path.EndsWith("/gameConst.fuobj"))
		{
			if (!Directory.Exists(dataDir))
			{
				ctx.Response.StatusCode = 404;
				return;
			}
			body = Bundle();
		}
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
	}

	public static byte[] Bundle()
	{
		MemoryStream zipped = new MemoryStream();
		using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
			if (Directory.Exists(dataDir))
				foreach (string file in Directory.GetFiles(dataDir, "*", SearchOption.AllDirectories))
					using (Stream s = zip.CreateEntry(Path.GetFileName(file)).Open())
						s.Write(File.ReadAllBytes(file));
		return zipped.ToArray();
	}

	// Decodes a request and runs its command; null when the request is not well formed.
	public static byte[] Run(byte[] request)
	{
		if (request.Length < 8)
			return null;
		BinaryReader reader = new BinaryReader(new MemoryStream(request));
		int cmdId = Utils.ReadInt(reader);
		int hash = Utils.ReadInt(reader);
		byte[] payload = reader.ReadBytes(request.Length - 8);
		FBDecode req = new FBDecode();
		if (hash != Fhash.hash(payload) || !req.decode(payload))
			return null;

		FBEncode res = new FBEncode();
		res.addInt(FUKeys.KEY_CMD_ID, cmdId);
		int code;
		lock (sync)
		{
			MethodInfo handler = typeof(GameServer).GetMethod("Cmd" + cmdId, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			Player p = FindPlayer(req.getString(FUKeys.KEY_CMD_USER_ID), req.getString(FUKeys.KEY_CMD_SESSION));
			if (handler == null)
				code = ServerErrorCode.HANDLE_IS_NULL;
			else if (p == null && cmdId != Command.LOGIN_REQ)
				code = ServerErrorCode.HANDLE_IS_NULL;
			else
				code = (int)handler.Invoke(null, new object[] { req, p, res });
		}
		res.addBoolean(FUKeys.KEY_CMD_RESULT, code == OK);
		if (code != OK)
			res.addInt(FUKeys.KEY_CMD_REASON_FAIL, code);
		Console.WriteLine("[GameServer] cmd " + cmdId + (code == OK ? " ok" : " refused " + code));
		return res.toByteArray();
	}

	static Player FindPlayer(string userId, string session)
	{
		Player p;
		if (userId == null || !players.TryGetValue(userId, out p) || p.session != session)
			return null;
		p.Tick(Now());
		return p;
	}

	// Server time: seconds since 1 Feb 2010 UTC, the origin of the client's mail dates.
	public static long Now()
	{
		return (long)(DateTime.UtcNow - new DateTime(2010, 2, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}

	// Takes the price of a slot of a price table from the player; false when the player has not enough.
	public static bool Pay(Player p, int[] prices, int slot, int count = 1)
	{
		return p.Spend(prices[slot * 4 + 1], prices[slot * 4 + 2] * count);
	}

	public static int PriceValue(int[] prices, int slot)
	{
		return prices[slot * 4 + 2];
	}

	// The item table of the data folder, read once per folder; null when it is not there.
	public static InventoryItemData Items()
	{
		if (itemsDir != dataDir)
		{
			byte[] data = Table(DataConst.ID_TEXTASSET_INVENTORY_ITEM.NAME);
			items = data == null ? null : new InventoryItemData(data);
			itemsDir = dataDir;
		}
		return items;
	}

	// A data table from the data folder (file name without extension), or null when it is not there.
	public static byte[] Table(string name)
	{
		if (!Directory.Exists(dataDir))
			return null;
		foreach (string file in Directory.GetFiles(dataDir, "*", SearchOption.AllDirectories))
			if (Path.GetFileNameWithoutExtension(file) == name)
				return File.ReadAllBytes(file);
		return null;
	}
}
