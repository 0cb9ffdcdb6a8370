// The host's part: builds the objects, runs frames, plays the audio, ad and leaderboard services.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

class Player : Ace
{
	public int clicks;

	public override void OnButtonClick(object obj, EventArgs args)
	{
		clicks++;
	}
}

static class Program
{
	// Built inactive with its fields set, as the inspector would, then activated.
	static T Add<T>(string name, Action<T> setup = null) where T : Component, new()
	{
		var go = new GameObject(name);
		go.SetActive(false);
		var component = go.AddComponent<T>();
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	static void Main()
	{
		Host.Begin("Menu", "GamePlay", "Level2");
		AceEvents.PlaySingleShotSound = (s, e) => WriteLine("audio: play once " + s);
		AceEvents.PlayLoopSound = (s, e) => WriteLine("audio: loop " + s);
		AceEvents.StopLoopSound = (s, e) => WriteLine("audio: stop " + s);
		AceEvents.CheckIfVideoAvailable = (s, e) => Ace.isVideoADDAvailable = true;
		AceEvents.showAdd = (s, e) => WriteLine("ads: interstitial for " + s);
		AceEvents.showVideo = (s, e) => WriteLine("ads: reward video for " + s);
		AceEvents.silentScoreSubmit = (s, e) => WriteLine("leaderboard: score " + s);
		AceEvents.displayLeaderBoard = (s, e) => WriteLine("leaderboard: shown");

		// First, as its OnEnable clears PlayerPrefs; each device is a new app session.
		SystemInfo.systemMemorySize = 3072;
		foreach (var height in new[] { 2560, 1280 })
		{
			AceResolutionManager.OnlyOnce = false;
			Screen.width = height * 9 / 16;
			Screen.height = height;
			Add<AceResolutionManager>("Screen");
			Host.Frame(0.25f);
			WriteLine("screen: {0}x{1} at {2} fps, quality {3}, effects {4}", Screen.width, Screen.height,
				Application.targetFrameRate, QualitySettings.GetQualityLevel(), AceEvents.isEffectsEnabled);
		}

		var spinner = Add<Angulartest>("Spinner", a => a.gameObject.AddComponent<Rigidbody>());
		var player = Add<Player>("Player");
		spinner.CoinCount = 12;
		spinner.DistanceCount = 340.5f;
		WriteLine("counters read by Player: coins {0}, distance {1}; Player has no rigidBody {2}",
			player.CoinCount, player.DistanceCount, player.rigidBody == null);
		Host.Frame(0.25f);
		WriteLine("spin: angular velocity x " + spinner.rigidBody.angularVelocity.x);

		var button = Add<AceButton>("PlayButton");
		button.OnPress();
		player.gameObject.SetActive(false);
		button.OnPress();
		player.gameObject.SetActive(true);
		WriteLine("button: two presses, the second while disabled; clicks received " + player.clicks);
		player.PlayerSingleShotSound("jump");
		player.PlayLoopSpound("engine");
		player.StopLoopSpound("engine");
		WriteLine("ads: video available " + player.IsVideoAdAvailable());
		player.showADD();
		player.ShowVideoReWard();
		player.SubmitScoreToLeaderBoard(player.CoinCount * 10);
		player.ShowLeaderBoard();

		var container = new GameObject("TimerPanel");
		var timer = Add<AceTimer>("Timer", t =>
		{
			t.Container = container;
			t.Count = Add<Text>("Count");
			t.fillImage = Add<Image>("Fill");
		});
		Host.Send(timer, "OnValidate");
		WriteLine("timer notes:" + timer.Notes.Split('\n')[0] + "; shown " + container.activeSelf);
		foreach (var inverse in new[] { false, true })
		{
			timer.isInverse = inverse;
			timer.StartTimer(5);
			for (int second = 1; second <= 5; second++)
			{
				Host.Frame(1);
				WriteLine("timer (inverse {0}) at {1}s: count {2}, fill {3:0.0}, shown {4}", inverse, second,
					timer.Count.text, timer.fillImage.fillAmount, container.activeSelf);
			}
		}

		var target = Add<ReflectionTargetToParse>("Target");
		var panel = new GameObject("Panel").transform;
		var slider = Add<Slider>("Slider");
		slider.transform.SetParent(panel);
		Add<Text>("Label").transform.SetParent(slider.transform);
		Add<ReflectionSetiings>("Settings", r => { r.bheaviour = target; r.mainSlider = slider; });
		Host.Frame(0.25f);
		for (int i = 1; i <= 7; i++)
		{
			var clone = panel.GetChild(i).GetComponent<Slider>();
			WriteLine("slider {0} from {1} to {2}", clone.transform.GetChild(0).GetComponent<Text>().text, clone.minValue, clone.maxValue);
			clone.value = 0.6f * i;
		}
		WriteLine("sliders moved: boolVal {0}, integer {1}, float1 {2}; template shown {3}",
			target.boolVal, target.integer, target.float1, slider.gameObject.activeSelf);

		var shared = new Material();
		shared.SetTexture("_mask3", new Texture { name = "Plain" });
		var textures = new[] { new Texture { name = "Stripes" }, new Texture { name = "Dots" }, new Texture { name = "Waves" } };
		foreach (var name in new[] { "CarA", "CarB" })
		{
			var paint = Add<SetRandomTextureToMaterial>(name, p =>
			{
				p.Tex = textures;
				p.render = p.gameObject.AddComponent<Renderer>();
				p.render.sharedMaterial = shared;
			});
			WriteLine("texture: {0} got {1}", name, paint.render.material.GetTexture("_mask3").name);
		}
		WriteLine("texture: the shared material keeps " + shared.GetTexture("_mask3").name);

		var coin = Add<smoothRandomNoise>("Coin", n => n.transform.localPosition = new Vector3(2, 0, 5));
		for (int frame = 0; frame < 4; frame++)
		{
			Host.Frame(0.375f);
			var position = coin.transform.localPosition;
			WriteLine("bobbing at {0}s: ({1}, {2:0.000}, {3})", Time.timeSinceLevelLoad, position.x, position.y, position.z);
		}

		PlayerPrefs.SetInt("TryCount_Level_0", 4);
		PlayerPrefs.SetInt("TryCount_Level_80", 9);
		var tries = new tryCountData();
		Host.Send(tries, "OnValidate");
		WriteLine("try counts: {0} entries, level 0: {1}, 1: {2}, 80: {3}", tries.tryCount.Count, tries.tryCount[0], tries.tryCount[1], tries.tryCount[80]);

		// Scene loads drop every object of the old scene, so they come last.
		PlayerPrefs.SetString("SavedLevel", "Menu");
		foreach (LoadingScript.loadingType type in Enum.GetValues(typeof(LoadingScript.loadingType)))
		{
			var loading = Add<LoadingScript>("Loading", l =>
			{
				l.currentType = type;
				l.value = type == LoadingScript.loadingType.LoadFromStringValue ? "Level2" : "SavedLevel";
				l.loadinTextCount = Add<Text>("Percent");
				l.progressBallImage = Add<Image>("Bar");
			});
			var shown = loading.loadinTextCount.text;
			for (Host.Frame(0.25f); loading.gameObject.activeSelf; Host.Frame(0.25f))
				shown += " " + loading.loadinTextCount.text;
			WriteLine("loading {0}: {1}, now in {2}", type, shown, SceneManager.GetActiveScene().name);
		}
		Add<Player>("Loader").LoadScene("Level2");
		Add<Player>("Loader").LoadScene(1);
		for (int frame = 0; frame < 4; frame++)
			Host.Frame(0.25f);
		WriteLine("LoadScene(\"Level2\") then LoadScene(1): now in " + SceneManager.GetActiveScene().name);

		Add<RestartLevel>("Restart");
		var crate = new GameObject("Crate");
		Host.Press(KeyCode.R);
		Host.Frame(0.25f);
		WriteLine("restart: {0} reloaded, Crate dropped {1}", SceneManager.GetActiveScene().name, !crate.activeSelf);
	}
}
