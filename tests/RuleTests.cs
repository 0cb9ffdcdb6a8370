/*
 * Edge cases of three rules: screen setup that runs once per app session, the bool slider's
 * threshold and float write-through, and the video check and relays with no services hooked.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.Host;

public class RuleTests : HostTest
{
	[Fact]
	public void ScreenSetupRunsOncePerAppSession()
	{
		Device(1440, 2560, ScreenOrientation.Portrait, 3072);
		Device(1440, 2560, ScreenOrientation.Portrait, 3072);
		// The second call sets the height to 2560 again; a manager that ran a second time would
		// have halved it.
		Assert.Equal(2560, Screen.height);
	}

	[Fact]
	public void SliderTurnsBoolOnAboveHalfAndWritesFloat()
	{
		var target = Create<ReflectionTargetToParse>();
		var panel = Sliders(target);
		Slider(panel, 1).value = 0.5f;
		Assert.False(target.boolVal);
		Slider(panel, 1).value = 0.6f;
		Assert.True(target.boolVal);
		Slider(panel, 5).value = 0.3f;
		Assert.Equal(0.3f, target.float1);
	}

	[Fact]
	public void VideoAvailabilityAndRelaysWithoutServices()
	{
		var ace = Create<Ace>();
		ace.PlayerSingleShotSound("jump");
		ace.showADD();
		ace.SubmitScoreToLeaderBoard(1);
		Ace.isVideoADDAvailable = true;
		Assert.True(ace.IsVideoAdAvailable());
		AceEvents.CheckIfVideoAvailable = (s, e) => { };
		Assert.False(ace.IsVideoAdAvailable());
	}
}
