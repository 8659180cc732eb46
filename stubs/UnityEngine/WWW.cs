// Stand-in for UnityEngine.WWW (engine not available): a real HTTP GET (HttpClient, on a background task) of the
// address after StubNet.Redirect. A coroutine yielding it resumes once isDone. error is null on success, else the
// status line ("404 Not Found") or the failure message. texture is a blank Texture2D; assetBundle reads the body
// as an AssetBundle (see AssetBundle.cs for the format).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		volatile bool done;
		byte[] body = new byte[0];
		string failure;
		AssetBundle bundle;

		public WWW(string url)
		{
			StubNet.Track(Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage response = await StubNet.Client.GetAsync(StubNet.Redirect(url)))
					{
						body = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode)
							failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					failure = e.InnerException != null ? e.InnerException.Message : e.Message;
				}
				done = true;
			}));
		}

		public bool isDone
		{
			get { return done; }
		}

		public string error
		{
			get { return done ? failure : null; }
		}

		public Texture2D texture
		{
			get { return new Texture2D(2, 2); }
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && done && failure == null)
					bundle = AssetBundle.CreateFromMemoryImmediate(body);
				return bundle;
			}
		}
	}
}
