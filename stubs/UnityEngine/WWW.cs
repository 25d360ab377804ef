// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, over a real HTTP request (HttpClient,
// which honours the http_proxy setting; a client per request, so it takes HttpClient.DefaultProxy as
// it stands then).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>A coroutine that yields it resumes once the request is done.</summary>
	public class WWW
	{
		readonly Task request;

		public string text { get; private set; }
		/// <summary>Null on success.</summary>
		public string error { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public WWW(string url) { request = Send(url, null); }
		public WWW(string url, WWWForm form) { request = Send(url, new FormUrlEncodedContent(form.fields)); }

		async Task Send(string url, HttpContent body)
		{
			try
			{
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
				HttpResponseMessage reply = body == null ? await client.GetAsync(url) : await client.PostAsync(url, body);
				text = await reply.Content.ReadAsStringAsync();
				if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e)
			{
				text = string.Empty;
				error = e.Message;
			}
		}
	}
}
