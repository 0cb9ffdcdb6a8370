using UnityEngine;

/// <summary>
/// Put on a UI button and have its press call OnPress; every enabled Ace gets OnButtonClick.
/// </summary>
public class AceButton : MonoBehaviour
{
	public static event System.EventHandler buttonDown;

	public void OnPress()
	{
		if (buttonDown != null)
		{
			buttonDown(this, System.EventArgs.Empty);
		}
	}
}
