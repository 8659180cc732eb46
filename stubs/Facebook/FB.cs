// Stand-in for the Facebook SDK's FB class and its delegates and result (SDK not available). No sign-in service
// is rebuilt: Init completes at once, the user is never logged in, and Login, API, AppRequest and Feed call back
// at once with an FBResult carrying an error (Text holds a Graph-style error body), so the game's own error paths run.
using System.Collections.Generic;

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
	const string Unavailable = "Facebook is not available";

	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string UserId
	{
		get { return ""; }
	}

	public static string AccessToken
	{
		get { return ""; }
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		Fail(callback);
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		Fail(callback);
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients,
		string data, string title, FacebookDelegate callback)
	{
		Fail(callback);
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", FacebookDelegate callback = null)
	{
		Fail(callback);
	}

	static void Fail(FacebookDelegate callback)
	{
		if (callback != null)
			callback(new FBResult("{\"error\":{\"message\":\"" + Unavailable + "\"}}", Unavailable));
	}
}
