// Part of the engine stand-ins (not an engine type): sends every outside http/https address to the local server
// stand-in. When the environment variable GAME_SERVER_HOST (host:port) is set, a URL keeps its path and query and
// goes to http://GAME_SERVER_HOST instead. Used by WWW and by the BestHTTP stand-in. Requests in flight are
// tracked so that EngineLoop can pace frames to real time while it waits for them.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal static class StubNet
	{
		internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		static readonly List<Task> pending = new List<Task>();

		internal static void Track(Task request)
		{
			lock (pending)
				pending.Add(request);
		}

		// Waits up to the given real time for a tracked request to end; returns at once when none is in flight.
		internal static void Pace(float seconds)
		{
			Task[] tasks;
			lock (pending)
			{
				pending.RemoveAll(t => t.IsCompleted);
				tasks = pending.ToArray();
			}
			if (tasks.Length > 0)
				Task.WaitAny(tasks, TimeSpan.FromSeconds(seconds));
		}

		public static string Redirect(string url)
		{
			string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
			Uri uri;
			if (string.IsNullOrEmpty(host) || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
				return url;
			return "http://" + host + uri.PathAndQuery;
		}
	}
}
