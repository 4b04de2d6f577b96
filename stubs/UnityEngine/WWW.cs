// Stand-in for Unity's WWW and WWWForm: real HTTP through .NET's HttpClient, a GET, or a form
// POST; a coroutine that yields it waits until it is done. The proxy is HttpClient.DefaultProxy
// (HTTP_PROXY) as it is at each request, so a host may point it elsewhere at any time.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new CurrentProxy() }) { Timeout = TimeSpan.FromSeconds(20) };

		sealed class CurrentProxy : IWebProxy
		{
			public ICredentials Credentials { get; set; }
			public Uri GetProxy(Uri destination) { return HttpClient.DefaultProxy.GetProxy(destination); }
			public bool IsBypassed(Uri host) { return HttpClient.DefaultProxy.IsBypassed(host); }
		}
		readonly Task task;
		byte[] body;
		string failure;
		public string url { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Fetch(form);
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				using (HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.Content()))
				{
					body = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e.GetBaseException().Message; body = new byte[0]; }
		}
		internal bool Wait(float seconds) { return task.Wait(TimeSpan.FromSeconds(seconds)); }
		public string error { get { task.Wait(); return failure; } }
		public byte[] bytes { get { task.Wait(); return body; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		// The downloaded image as a texture (the stand-in keeps its bytes, not its pixels).
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(4, 4);
				t.name = url;
				t.LoadImage(bytes);
				return t;
			}
		}
		public void Dispose() { }
	}
}
