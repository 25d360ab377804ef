using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The ad codes served by a local server on 127.0.0.1, which is also the HTTP proxy, so nothing leaves the machine.</summary>
public class AdCodesTests : SceneTest, IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	readonly List<string> requests = new List<string>();
	readonly IWebProxy savedProxy = HttpClient.DefaultProxy;
	Task loop;

	string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; } }

	/// <summary>Answers up to four requests with status and reply, keeping each request line and body.</summary>
	void Serve(int status, string reply)
	{
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy(Url);
		loop = Task.Run(() =>
		{
			for (int i = 0; i < 4; i++)
				try
				{
					using TcpClient c = listener.AcceptTcpClient();
					c.ReceiveTimeout = 5000;
					NetworkStream s = c.GetStream();
					string got = string.Empty;
					byte[] buf = new byte[4096];
					int end, n;
					while ((end = got.IndexOf("\r\n\r\n")) < 0 || got.Length < end + 4 + Length(got))
					{
						if ((n = s.Read(buf, 0, buf.Length)) <= 0) break;
						got += Encoding.ASCII.GetString(buf, 0, n);
					}
					lock (requests) requests.Add(got.Substring(0, got.IndexOf("\r\n")) + "\n" + got.Substring(end + 4));
					byte[] body = Encoding.ASCII.GetBytes(reply);
					s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " X\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
					s.Write(body);
				}
				catch (Exception) { return; }
		});
	}

	static int Length(string head)
	{
		Match m = Regex.Match(head, @"Content-Length: *(\d+)", RegexOptions.IgnoreCase);
		return m.Success ? int.Parse(m.Groups[1].Value) : 0;
	}

	public void Dispose()
	{
		listener.Stop();
		if (loop != null) loop.Wait(5000);
		HttpClient.DefaultProxy = savedProxy;
	}

	/// <summary>Plays frames until DB has logged the outcome of its request, for at most ten seconds.</summary>
	static void PlayUntilAnswered()
	{
		Stopwatch w = Stopwatch.StartNew();
		while (!Host.Log.Exists(l => l.StartsWith("Connection ")) && w.ElapsedMilliseconds < 10000)
		{
			Host.Frame();
			System.Threading.Thread.Sleep(5);
		}
	}

	[Fact]
	public void DataFetchScriptStoresTheServersCodesAndLogsTheirNetworks()
	{
		Serve(200, "1,3,2,5,7");
		new GameObject("DB").AddComponent<DB>();
		Component fetch = Add(new GameObject("Fetch"), Type.GetType("dataFetchScript, Assembly-CSharp"));
		fetch.GetType().GetField("Account").SetValue(fetch, "army");
		fetch.GetType().GetField("gameAbbrev").SetValue(fetch, "AJM");
		PlayUntilAnswered();

		Assert.StartsWith("GET http://www.games-host.example/gamedata/army.php?ID=AJM HTTP/1.1\n", Assert.Single(requests));
		Assert.Equal(new[] { "1", "3", "2", "5", "7" }, new[] { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" }.Select(PlayerPrefs.GetString));
		Assert.Contains("Connection Successful!", Host.Log);
		Assert.Contains("On Launch = Admob", Host.Log);
		Assert.Contains("On Pause = Chartboost Interstitial", Host.Log);
		Assert.Contains("On Game Over = Heyzap Interstitial", Host.Log);
		Assert.Contains("On Level Clear = Unity Ads", Host.Log);
		Assert.Contains("Reward Video = Heyzap Reward", Host.Log);
	}

	[Theory]
	[InlineData(200, "2,4,6,1,5", "Connection Successful!", "2", "4", "On Pause = Heyzap Video")]
	[InlineData(500, "down", "Connection Failed!", "5", "6", "On Pause = Chartboost Reward")]
	public void PostStoresTheReplyOrOnFailureKeepsTheSavedCodes(int status, string reply, string outcome, string load, string pause, string pauseLine)
	{
		Serve(status, reply);
		PlayerPrefs.SetString("onPause", "6");
		DB db = new GameObject("DB").AddComponent<DB>();
		db.DefaultLoad = 5; db.DefaultPause = 1;
		Host.Frame();
		db.POST(Url + "codes", new Dictionary<string, string> { { "game", "AJM" }, { "v", "1" } });
		PlayUntilAnswered();

		Assert.Matches(@"^POST \S*/codes HTTP/1.1\ngame=AJM&v=1$", Assert.Single(requests));
		Assert.Contains(outcome, Host.Log);
		Assert.Equal(load, PlayerPrefs.GetString("onLoad"));
		Assert.Equal(pause, PlayerPrefs.GetString("onPause"));
		Assert.Contains(pauseLine, Host.Log);
	}
}
