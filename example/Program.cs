// The host's part: builds the objects, runs frames, plays the audio, ad and leaderboard services.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;
using static UnityEngine.Host;

/// <summary>
/// Counts the clicks it hears, to show that a press reaches it only while it is enabled.
/// </summary>
class Player : Ace
{
	public int clicks;

	public override void OnButtonClick(object obj, EventArgs args) => clicks++;
}

static class Program
{
	/// <summary>
	/// Each service prints its label followed by the sender the relay passes, such as a clip name
	/// or a score.
	/// </summary>
	static EventHandler Service(string what) => (sender, args) => WriteLine(what + sender);

	static void Main()
	{
		// Build indexes follow this list, so LoadScene(1) below means GamePlay.
		Host.Begin("Menu", "GamePlay", "Level2");
		AceEvents.PlaySingleShotSound = Service("audio: play once ");
		AceEvents.PlayLoopSound = Service("audio: loop ");
		AceEvents.StopLoopSound = Service("audio: stop ");
		// This hook answers by setting the static flag, so the availability check further down
		// reads true.
		AceEvents.CheckIfVideoAvailable = (sender, args) => Ace.isVideoADDAvailable = true;
		AceEvents.showAdd = Service("ads: interstitial for ");
		AceEvents.showVideo = Service("ads: reward video for ");
		AceEvents.silentScoreSubmit = Service("leaderboard: score ");
		AceEvents.displayLeaderBoard = Service("leaderboard: shown");

		// First, as its OnEnable clears PlayerPrefs; each device is a new app session.
		SystemInfo.systemMemorySize = 3072;
		// Two 9:16 phones, 1440x2560 and 720x1280; with 3072 MB the tests expect 720x1280 with
		// effects for the first and 576x1024 without effects for the second.
		foreach (var height in new[] { 2560, 1280 })
		{
			// Cleared for each device, or the manager skips setup as already done this session.
			AceResolutionManager.OnlyOnce = false;
			Screen.width = height * 9 / 16;
			Screen.height = height;
			Create<AceResolutionManager>();
			Host.Frame(0.25f);
			WriteLine("screen: {0}x{1} at {2} fps, quality {3}, effects {4}", Screen.width, Screen.height,
				Application.targetFrameRate, QualitySettings.GetQualityLevel(), AceEvents.isEffectsEnabled);
		}

		var spinner = Create<Angulartest>(a => a.gameObject.AddComponent<Rigidbody>());
		var player = Create<Player>();
		// Set on one object and read through another, because the counter is shared.
		spinner.CoinCount = 12;
		WriteLine("coins read by Player: {0}; its rigidBody is null: {1}", player.CoinCount, player.rigidBody == null);
		Host.Frame(0.25f);
		// Right defaults to (1,0,0), so minus right times 100 gives -100.
		WriteLine("spin: angular velocity x " + spinner.rigidBody.angularVelocity.x);
		var button = Create<AceButton>();
		button.OnPress();
		// OnDisable runs now, so the second press should leave clicks at 1.
		player.gameObject.SetActive(false);
		button.OnPress();
		player.gameObject.SetActive(true);
		WriteLine("button: pressed twice, once with Player disabled; clicks " + player.clicks);
		player.PlayerSingleShotSound("jump");
		player.PlayLoopSpound("engine");
		player.StopLoopSpound("engine");
		WriteLine("ads: video available " + player.IsVideoAdAvailable());
		player.showADD();
		player.ShowVideoReWard();
		player.SubmitScoreToLeaderBoard(player.CoinCount * 10);
		player.ShowLeaderBoard();

		var container = new GameObject("TimerPanel");
		var timer = Create<AceTimer>(t =>
		{
			t.Container = container;
			t.Count = Create<Text>();
			t.fillImage = Create<Image>();
		});
		Host.Send(timer, "OnValidate");
		WriteLine("timer shown {0}, notes: {1}", container.activeSelf, timer.Notes);
		foreach (var inverse in new[] { false, true })
		{
			timer.isInverse = inverse;
			// At 2 of 5 seconds the tests expect 3 and fill 0.6, or 2 and 0.4 when inverse; the
			// panel hides at 5.
			timer.StartTimer(5);
			for (int second = 1; second <= 5; second++)
			{
				Host.Frame(1);
				WriteLine("timer at {0}s: {1}, fill {2:0.0}, shown {3}", second, timer.Count.text, timer.fillImage.fillAmount, container.activeSelf);
			}
		}

		var target = Create<ReflectionTargetToParse>();
		var slider = Create<Slider>();
		slider.transform.SetParent(new GameObject("Panel").transform);
		Create<Text>().transform.SetParent(slider.transform);
		Create<ReflectionSetiings>(r => { r.bheaviour = target; r.mainSlider = slider; });
		Host.Frame(0.25f);
		for (int i = 1; i <= 7; i++)
		{
			// Child 0 is the template, so the clones are children 1 to 7.
			var clone = slider.transform.parent.GetChild(i).GetComponent<Slider>();
			WriteLine("slider {0} from {1} to {2}", clone.transform.GetChild(0).GetComponent<Text>().text, clone.minValue, clone.maxValue);
			// Values run 0.6, 1.2 and so on up to 4.2; 0.6 on slider 1 is above half, turning
			// boolVal on.
			clone.value = 0.6f * i;
		}
		WriteLine("sliders moved: boolVal {0}, integer {1}, float1 {2}", target.boolVal, target.integer, target.float1);

		var shared = new Material();
		shared.SetTexture("_mask3", new Texture { name = "Plain" });
		var paint = Create<SetRandomTextureToMaterial>(p =>
		{
			p.Tex = new[] { new Texture { name = "Stripes" }, new Texture { name = "Dots" } };
			p.render = p.gameObject.AddComponent<Renderer>();
			p.render.sharedMaterial = shared;
		});
		// Only the renderer's own copy gets the random pick, so the shared material keeps Plain.
		WriteLine("texture: Car got {0}, the shared material keeps {1}", paint.render.material.GetTexture("_mask3").name, shared.GetTexture("_mask3").name);

		var coin = Create<smoothRandomNoise>(n => n.transform.localPosition = new Vector3(2, 0, 5));
		for (int frame = 0; frame < 4; frame++)
		{
			// Level time starts here at 11 s (0.75 s of setup and spin, 10 s of timer, 0.25 s of
			// sliders), so samples fall at 11.375 s through 12.5 s.
			Host.Frame(0.375f);
			var position = coin.transform.localPosition;
			WriteLine("bobbing at {0}s: ({1}, {2:0.000}, {3})", Time.timeSinceLevelLoad, position.x, position.y, position.z);
		}

		PlayerPrefs.SetInt("TryCount_Level_0", 4);
		PlayerPrefs.SetInt("TryCount_Level_80", 9);
		var tries = new tryCountData();
		Host.Send(tries, "OnValidate");
		// Expected: 81 entries, with 4 first, 9 last and 0 between.
		WriteLine("try counts: " + string.Join(" ", tries.tryCount));

		// Scene loads drop every object of the old scene, so they come last.
		PlayerPrefs.SetString("SavedLevel", "Menu");
		foreach (LoadingScript.loadingType type in Enum.GetValues(typeof(LoadingScript.loadingType)))
		{
			var loading = Create<LoadingScript>(l =>
			{
				l.currentType = type;
				l.value = type == LoadingScript.loadingType.LoadFromStringValue ? "Level2" : "SavedLevel";
				l.loadinTextCount = Create<Text>();
				l.progressBallImage = Create<Image>();
			});
			var shown = loading.loadinTextCount.text;
			// Loops until the completed load disables this object along with the rest of the old
			// scene.
			for (Host.Frame(0.25f); loading.gameObject.activeSelf; Host.Frame(0.25f))
				shown += " " + loading.loadinTextCount.text;
			WriteLine("loading {0}: {1}, now in {2}", type, shown, SceneManager.GetActiveScene().name);
		}
		Create<Player>().LoadScene("Level2");
		// The tests show each load taking four frames; queued together, both finish on the same
		// frame with Level2 first, so GamePlay ends active.
		Create<Player>().LoadScene(1);
		for (int frame = 0; frame < 4; frame++)
			Host.Frame(0.25f);
		WriteLine("LoadScene(\"Level2\") then LoadScene(1): now in " + SceneManager.GetActiveScene().name);

		Create<RestartLevel>();
		var crate = new GameObject("Crate");
		// Frame clears pressed keys at its end, so R counts for one frame only.
		Host.Press(KeyCode.R);
		Host.Frame(0.25f);
		// Crate belongs to the old scene, so the reload leaves it disabled.
		WriteLine("restart: {0} reloaded, Crate dropped: {1}", SceneManager.GetActiveScene().name, !crate.activeSelf);
	}
}
