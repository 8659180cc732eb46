// Stand-in for the BestHTTP library (library not available): HTTPRequest sends a real POST (the code's only method)
// with HttpClient on a background task, to the address after StubNet.Redirect (GAME_SERVER_HOST). It gives up when
// connecting takes longer than ConnectTimeout or the whole request longer than ConnectTimeout + Timeout. The
// callback is delivered on the engine's main loop: a hidden object's Update polls the finished requests. A request
// that got no HTTP answer calls back with a null response.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
	public enum HTTPMethods
	{
		Post,
	}

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public class HTTPResponse
	{
		public HTTPResponse(byte[] data)
		{
			Data = data;
		}

		public byte[] Data { get; private set; }
	}

	public class HTTPRequest
	{
		static readonly Dictionary<TimeSpan, HttpClient> clients = new Dictionary<TimeSpan, HttpClient>();

		readonly Uri uri;
		readonly OnRequestFinishedDelegate callback;
		volatile bool finished;
		HTTPResponse response;

		public byte[] RawData;
		public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
		public TimeSpan Timeout = TimeSpan.FromSeconds(60);
		public bool DisableCache;
		public bool DisableRetry;

		public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
		{
			this.uri = uri;
			this.callback = callback;
		}

		static HttpClient ClientFor(TimeSpan connectTimeout)
		{
			lock (clients)
			{
				HttpClient client;
				if (!clients.TryGetValue(connectTimeout, out client))
				{
					client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = connectTimeout }, true);
					client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
					clients[connectTimeout] = client;
				}
				return client;
			}
		}

		public HTTPRequest Send()
		{
			RequestPoller.Watch(this);
			HttpClient client = ClientFor(ConnectTimeout);
			StubNet.Track(Task.Run(async () =>
			{
				try
				{
					using (CancellationTokenSource cts = new CancellationTokenSource(ConnectTimeout + Timeout))
					using (HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Post, StubNet.Redirect(uri.ToString())))
					{
						if (RawData != null)
							msg.Content = new ByteArrayContent(RawData);
						using (HttpResponseMessage answer = await client.SendAsync(msg, cts.Token))
							response = new HTTPResponse(await answer.Content.ReadAsByteArrayAsync(cts.Token));
					}
				}
				catch (Exception e)
				{
					Debug.Log("HTTPRequest to " + uri + " failed: " + e.Message);
				}
				finished = true;
			}));
			return this;
		}

		// Called on the main loop once the request has finished.
		internal bool Deliver()
		{
			if (!finished)
				return false;
			if (callback != null)
				callback(this, response);
			return true;
		}
	}

	internal class RequestPoller : MonoBehaviour
	{
		static RequestPoller instance;
		readonly List<HTTPRequest> pending = new List<HTTPRequest>();

		internal static void Watch(HTTPRequest request)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("BestHTTP.RequestPoller");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<RequestPoller>();
			}
			instance.pending.Add(request);
		}

		void Update()
		{
			foreach (HTTPRequest request in pending.ToArray())
				if (request.Deliver())
					pending.Remove(request);
		}
	}
}
