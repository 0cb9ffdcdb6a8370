/*
 * Checks one behaviour of the game scripts per test, from shared counters and relays to scene
 * loads, screen setup, timers, sliders, loading screens, textures, bobbing and try counts. Each
 * test gets the fresh app that the base constructor makes, builds objects with Create and moves
 * time only through explicit frames, so the expected seconds, percentages and positions follow
 * from those frame lengths.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Host;

public class JobTests : HostTest
{
	[Fact]
	public void CountersAreSharedAndComponentsCached()
	{
		var first = Create<Ace>();
		var second = Create<Ace>(a => a.gameObject.AddComponent<Rigidbody>());
		first.CoinCount = 7;
		first.DistanceCount = first.jumpCount = first.stuntPlayTime = 1.5f;
		// The first object's values show through the second, so all four counters are shared
		// rather than kept per object.
		Assert.Equal(new[] { 7, 1.5f, 1.5f, 1.5f }, new[] { second.CoinCount, second.DistanceCount, second.jumpCount, second.stuntPlayTime });
		Assert.Same(first.transform, first.thisTrans);
		// The first object has no Rigidbody, so its cached one is null; the second's, added in
		// setup, is picked up.
		Assert.Null(first.rigidBody);
		Assert.Same(second.GetComponent<Rigidbody>(), second.rigidBody);
	}

	[Fact]
	public void ButtonPressReachesEnabledAceOnly()
	{
		var listener = Create<Clicks>();
		var button = Create<AceButton>();
		button.OnPress();
		Assert.Same(button, listener.sender);
		listener.gameObject.SetActive(false);
		button.OnPress();
		Assert.Equal(1, listener.count);
	}

	[Fact]
	public void SoundRelaysPassTheClipName()
	{
		AceEvents.PlaySingleShotSound = Hear("once");
		AceEvents.PlayLoopSound = Hear("loop");
		AceEvents.StopLoopSound = Hear("stop");
		var ace = Create<Ace>();
		ace.PlayerSingleShotSound("jump");
		ace.PlayLoopSpound("engine");
		ace.StopLoopSpound("engine");
		// The sender each relay hands to the service is the clip name.
		Assert.Equal(new[] { "once jump", "loop engine", "stop engine" }, heard);
	}

	[Fact]
	public void AdRelaysAskTheServiceAndPassTheName()
	{
		AceEvents.CheckIfVideoAvailable = (s, e) => Ace.isVideoADDAvailable = true;
		AceEvents.showAdd = Hear("ad");
		AceEvents.showVideo = Hear("video");
		var ace = Create<Ace>();
		Assert.True(ace.IsVideoAdAvailable());
		ace.showADD();
		ace.ShowVideoReWard();
		// The expected sender text is Ace, which is both the object's name and its type name.
		Assert.Equal(new[] { "ad Ace", "video Ace" }, heard);
	}

	[Fact]
	public void LeaderboardRelaysPassTheScore()
	{
		AceEvents.silentScoreSubmit = Hear("score");
		AceEvents.displayLeaderBoard = Hear("board");
		var ace = Create<Ace>();
		ace.SubmitScoreToLeaderBoard(120);
		ace.ShowLeaderBoard();
		// Nothing follows the board label, so the display relay's sender prints empty.
		Assert.Equal(new[] { "score 120", "board " }, heard);
	}

	[Fact]
	public void SceneLoadsByNameAndIndexOverFrames()
	{
		Create<Ace>().LoadScene("Level2");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		// Step raises progress to 0.3, 0.6 and 0.9 over three frames and completes the load on the
		// fourth.
		Frames(4);
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		Create<Ace>().LoadScene(1);
		Frames(4);
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// A 1440x2560 phone with 3072 MB is halved with effects on, landscape swaps the sides,
	/// 720x1280 is scaled by 0.8 with effects off, and 1024 MB still halves but turns effects off.
	/// </summary>
	[Theory]
	[InlineData(1440, 2560, ScreenOrientation.Portrait, 3072, 720, 1280, true)]
	[InlineData(2560, 1440, ScreenOrientation.LandscapeLeft, 3072, 1280, 720, true)]
	[InlineData(720, 1280, ScreenOrientation.Portrait, 3072, 576, 1024, false)]
	[InlineData(1440, 2560, ScreenOrientation.PortraitUpsideDown, 1024, 720, 1280, false)]
	public void ScreenSetupByDevice(int width, int height, ScreenOrientation orientation, int memory, int newWidth, int newHeight, bool effects)
	{
		PlayerPrefs.SetInt("Saved", 1);
		Device(width, height, orientation, memory);
		Assert.Equal(0, PlayerPrefs.GetInt("Saved", 0));
		Assert.Equal(new[] { newWidth, newHeight, 30, effects ? 1 : 0 }, new[] { Screen.width, Screen.height, Application.targetFrameRate, QualitySettings.GetQualityLevel() });
		Assert.Equal(effects, AceEvents.isEffectsEnabled);
	}

	[Theory]
	[InlineData(false, "3", 0.6f)]
	[InlineData(true, "2", 0.4f)]
	public void TimerCountsThenHides(bool inverse, string count, float fill)
	{
		var timer = Create<AceTimer>(t =>
		{
			t.Container = new GameObject("Panel");
			t.Count = Create<Text>();
			t.fillImage = Create<Image>();
			t.isInverse = inverse;
		});
		Assert.False(timer.Container.activeSelf);
		// Ten idle seconds pass before StartTimer, so the timer must count from its own start.
		Host.Frame(10);
		timer.StartTimer(5);
		// With 2 of 5 seconds gone, a normal timer shows 3 left and fill 0.6, and an inverse one
		// shows 2 elapsed and fill 0.4.
		Host.Frame(2);
		Assert.True(timer.Container.activeSelf);
		Assert.Equal(count, timer.Count.text);
		Assert.Equal(fill, timer.fillImage.fillAmount, 4);
		Host.Frame(3);
		Assert.False(timer.Container.activeSelf);
		Host.Send(timer, "OnValidate");
		Assert.Contains("StartTimer", timer.Notes);
	}

	[Fact]
	public void SpinsAboutNegatedRightAxis()
	{
		var spinner = Create<Angulartest>(a =>
		{
			a.gameObject.AddComponent<Rigidbody>();
			a.transform.right = new Vector3(0, 0, 1);
		});
		Frames(1);
		var spin = spinner.rigidBody.angularVelocity;
		// With right set to (0,0,1), the expected spin is its negation times 100.
		Assert.Equal(new[] { 0f, 0f, -100f }, new[] { spin.x, spin.y, spin.z });
	}

	/// <summary>
	/// NextLevel from Menu, index 0, goes to index 1; a missing PlayerPrefs key also ends in
	/// GamePlay.
	/// </summary>
	[Theory]
	[InlineData(LoadingScript.loadingType.NextLevel, null, "GamePlay")]
	[InlineData(LoadingScript.loadingType.LoadFromStringValue, "Level2", "Level2")]
	[InlineData(LoadingScript.loadingType.LoadFromPlayerPrefence, "Saved", "Level2")]
	[InlineData(LoadingScript.loadingType.LoadFromPlayerPrefence, "Missing", "GamePlay")]
	public void LoadingScreenShowsProgressThenTheScene(LoadingScript.loadingType type, string value, string scene)
	{
		PlayerPrefs.SetString("Saved", "Level2");
		var loading = Create<LoadingScript>(l =>
		{
			l.currentType = type;
			l.value = value;
			l.loadinTextCount = Create<Text>();
			l.progressBallImage = Create<Image>();
		});
		var shown = new List<string> { loading.loadinTextCount.text };
		Assert.Equal(0, loading.progressBallImage.fillAmount);
		for (Frames(1); loading.gameObject.activeSelf; Frames(1))
			shown.Add(loading.loadinTextCount.text);
		// The text reads 1% before any frame, then 33%, 67% and 100% as progress reaches 0.3, 0.6
		// and 0.9, which is progress divided by 0.9. On the fourth frame the load completes and
		// disables the screen.
		Assert.Equal(new[] { "1%", "33%", "67%", "100%" }, shown);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SlidersForEachTunableField()
	{
		var target = Create<ReflectionTargetToParse>();
		var panel = Sliders(target);
		var shown = new List<string>();
		for (int i = 1; i <= 7; i++)
			shown.Add(Label(Slider(panel, i)) + " " + Slider(panel, i).minValue + ".." + Slider(panel, i).maxValue);
		// Each range is four times the field's value in either direction: integer 3 gives -12..12
		// and float2 0.5 gives -2..2.
		Assert.Equal(new[] { "boolVal::False 0..1", "integer:3 -12..12", "integer2:4 -16..16", "integer3:6 -24..24",
			"float1::0.2f -0.8..0.8", "float2::0.5f -2..2", "float3::0.7f -2.8..2.8" }, shown);
		Assert.False(Slider(panel, 0).gameObject.activeSelf);
		// 4.6 rounds to 5 for integer only; integer2 keeps 4, and the label shows the new value.
		Slider(panel, 2).value = 4.6f;
		Assert.Equal(new[] { 5, 4 }, new[] { target.integer, target.integer2 });
		Assert.Equal("integer:5", Label(Slider(panel, 2)));
	}

	[Fact]
	public void RestartReloadsTheActiveScene()
	{
		SceneManager.LoadScene("Level2");
		Create<RestartLevel>();
		var crate = new GameObject("Crate");
		Frames(1);
		Assert.True(crate.activeSelf);
		Host.Press(KeyCode.R);
		Frames(1);
		Assert.False(crate.activeSelf);
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void RandomTextureOnTheRenderersOwnMaterial()
	{
		var textures = new[] { new Texture(), new Texture() };
		var paint = Create<SetRandomTextureToMaterial>(p =>
		{
			p.Tex = textures;
			p.render = p.gameObject.AddComponent<Renderer>();
			p.render.sharedMaterial = new Material();
		});
		Assert.Contains(paint.render.material.GetTexture("_mask3"), textures);
		// The shared material stays without a _mask3 texture; only the renderer's own copy gets
		// one.
		Assert.Null(paint.render.sharedMaterial.GetTexture("_mask3"));
	}

	[Fact]
	public void BobsOnNoiseKeepingXAndZ()
	{
		var coin = Create<smoothRandomNoise>(n => n.transform.localPosition = new Vector3(2, 0, 5));
		for (int frame = 0; frame < 4; frame++)
		{
			Host.Frame(0.375f);
			var position = coin.transform.localPosition;
			// Only y moves: noise in 0..1 maps to -0.25..0.25. Level time here runs 0.375, 0.75,
			// 1.125 and 1.5 s.
			Assert.Equal(new[] { 2, (Mathf.PerlinNoise(0, Time.timeSinceLevelLoad) * 2 - 1) / 4, 5 }, new[] { position.x, position.y, position.z });
		}
	}

	[Fact]
	public void TryCountsRebuiltFromPlayerPrefs()
	{
		PlayerPrefs.SetInt("TryCount_Level_0", 4);
		PlayerPrefs.SetInt("TryCount_Level_80", 9);
		var data = new tryCountData();
		data.tryCount.Add(99);
		Host.Send(data, "OnValidate");
		Assert.Equal(81, data.tryCount.Count);
		// The list has 81 entries, indexes 0 to 80, and the unsaved index 1 reads 0.
		Assert.Equal(new[] { 4, 0, 9 }, new[] { data.tryCount[0], data.tryCount[1], data.tryCount[80] });
	}
}
