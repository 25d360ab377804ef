/*
 * Checks that a stored Sound of "FALSE" mutes AudioListener, and that a key press shows a
 * Loading... label and then loads level 1 a second later.
 */
using UnityEngine;
using Xunit;

public class TapToContinueTests : SceneTest
{
	[Fact]
	public void MutedTitleScreenLoadsLevelOneOneSecondAfterAKey()
	{
		PlayerPrefs.SetString("Sound", "FALSE");
		GameObject title = new GameObject("Title");
		title.AddComponent<AudioSource>();
		Fill(title.AddComponent<TapToContinue>());
		Host.Frame();
		Assert.Equal(0f, AudioListener.volume);
		Assert.DoesNotContain(Host.Drawn, d => d.what == "Loading...");

		Host.Key(KeyCode.Space, true);
		Host.Frame();
		Assert.Contains(Host.Drawn, d => d.kind == "Label" && d.what == "Loading...");
		// 0.9 s falls short of the one-second delay, and the extra 0.2 s passes it.
		Host.Play(0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Play(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
