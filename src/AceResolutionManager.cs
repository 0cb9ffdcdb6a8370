/*
 * Runs once per session because of the static OnlyOnce guard. It sets a 30 fps target, lowers the
 * screen resolution, and picks the effects flag and quality level from screen size and memory.
 */
using UnityEngine;

public class AceResolutionManager : MonoBehaviour
{
	public	static	int	count;
	static	public	bool	OnlyOnce ;
	private int width ;
	private int height ;

	void OnEnable()
	{
		// Runs on every enable, wiping all saved PlayerPrefs.
		PlayerPrefs.DeleteAll ();
	}
	
	void Start ()
	{
		if (OnlyOnce == true)
		{
			return;
		}
		OnlyOnce = true;
		width = Screen.width;
		height = Screen.height;

		Resolution[] resolutions = Screen.resolutions;
		foreach(Resolution res in resolutions)
		{
			count++;
		}
		Application.targetFrameRate = 30;
		// For example, a 1080x1920 portrait screen becomes 720x1280 with effects on, while
		// 1000x600 in the else branch becomes 800x480.
		if(Screen.height > 1300 && (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown))
		{
			Screen.SetResolution (720,1280,true);
			AceEvents.isEffectsEnabled = true;
		}
		else if(Screen.width > 1300 && (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight))
		{
			Screen.SetResolution (1280,720,true);
			AceEvents.isEffectsEnabled = true;
		}
		else
		{
			Screen.SetResolution (( int)(Screen.width /1.25f), ( int)(Screen.height /1.25f), true);
			AceEvents.isEffectsEnabled = false;
		}
		
		// Under 2048 MB of memory, effects are turned off whatever the screen branch chose.
		if (SystemInfo.systemMemorySize < 2048) 
		{
			AceEvents.isEffectsEnabled = false;
		}

		if(AceEvents.isEffectsEnabled)
		{
			QualitySettings.SetQualityLevel (1);
		}
		else
		{
			QualitySettings.SetQualityLevel (0);
		}
	}
}
