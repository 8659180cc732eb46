// Stand-in for the Facebook SDK's FB class and its delegates and result (SDK not available). No sign-in service
// is rebuilt: Init completes at once; Login signs the player in as the stand-in's user (an id made from the machine
// and user names, the same on every run on one machine). API answers /me, the friend lists (the stand-in's friends:
// none unless a test sets testFriends) and the picture queries (an address that the WWW stand-in answers);
// AppRequest and Feed answer as sent. Every callback comes at once with no error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST,
	}
}

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isUnityShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	public string Error { get; private set; }
}

public static class FB
{
	// Set only by tests: the user's friends, Facebook id to name.
	public static Dictionary<string, string> testFriends = new Dictionary<string, string>();

	static bool loggedIn;
	static int lastId;

	public static bool IsLoggedIn
	{
		get { return loggedIn; }
	}

	public static string UserId
	{
		get
		{
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes("facebook/" + Environment.MachineName + "/" + Environment.UserName));
			return "10" + (BitConverter.ToUInt64(hash, 0) % 10000000000000UL).ToString("D13");
		}
	}

	public static string AccessToken
	{
		get { return loggedIn ? "token-" + UserId : ""; }
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		loggedIn = true;
		Answer(callback, new { access_token = AccessToken, user_id = UserId });
	}

	// The query's path picks the answer: /<id>/picture, /me/friends, /me/invitable_friends, /me.
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		string[] path = query.Split('?')[0].Split('/', StringSplitOptions.RemoveEmptyEntries).Where(p => !p.StartsWith("v2.")).ToArray();
		if (path.Length > 1 && path[1] == "picture")
			Answer(callback, new { data = new { url = PictureUrl(path[0] == "me" ? UserId : path[0]) } });
		else if (path.Length > 1)
			Answer(callback, new { data = testFriends.Select(f => new { id = f.Key, name = f.Value, picture = new { data = new { url = PictureUrl(f.Key) } } }) });
		else
			Answer(callback, new { id = UserId, name = "Stand-in User" });
	}

	// Any address goes to the server stand-in (WWW), which answers it.
	static string PictureUrl(string id)
	{
		return "http://facebook.example/" + id + "/picture";
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients,
		string data, string title, FacebookDelegate callback)
	{
		Answer(callback, new { request = (++lastId).ToString(), to = to });
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", FacebookDelegate callback = null)
	{
		Answer(callback, new { id = (string.IsNullOrEmpty(toId) ? UserId : toId) + "_" + (++lastId) });
	}

	static void Answer(FacebookDelegate callback, object answer)
	{
		if (callback != null)
			callback(new FBResult(JsonSerializer.Serialize(answer), null));
	}
}
