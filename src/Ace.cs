/*
 * Base behaviour that keeps game-wide progress (coins, distance, jumps, stunt time) and flags in
 * static fields, so every instance sees the same values. It caches its Transform and Rigidbody on
 * first access. It listens to AceButton.buttonDown only while enabled and hands clicks to the
 * virtual OnButtonClick for subclasses. The emitter methods raise AceEvents delegates only when
 * something is subscribed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ace : MonoBehaviour
{
	/// <summary>
	/// Filled on first property access so GetComponent runs at most once per instance.
	/// </summary>
	private Transform thisTrans_P;
	private Rigidbody rigidBody_P;

	public	static bool GameRestart = false;
	public		static	int waitTimeForGameEndUI = 2;

	public 		static	bool isVideoADDAvailable = false;
	public	static	float PlayerHealth;
	public 	static	bool Reverse;

	public	static int BounsCoins;

	public	static	Transform PlayerTrans;

	public	Transform thisTrans
	{
		get
		{
			if(thisTrans_P == null)
			{
				thisTrans_P = transform;
			}
			return thisTrans_P;
		}
	}

	public Rigidbody rigidBody
	{
		get
		{
			if(rigidBody_P == null)
			{
				rigidBody_P = GetComponent<Rigidbody>();
			}
			return rigidBody_P;
		}
	}

	/// <summary>
	/// The instance properties wrap static fields, so writing through any Ace instance changes the
	/// value for all of them.
	/// </summary>
	public int CoinCount {
		get {
			return coinCount;
		}
		set {
			coinCount = value;
		}
	}

	public float DistanceCount {
		get {
			return distance;
		}
		set {
			distance = value;
		}
	}

	public float jumpCount {
		get {
			return JumpCount;
		}
		set {
			JumpCount = value;
		}
	}

	public float stuntPlayTime {
		get {
			return StuntPlayTime;
		}
		set {
			StuntPlayTime = value;
		}
	}

	static	private	int	coinCount;
	static	private	float	distance;
	static	private	float	JumpCount;
	static	private float StuntPlayTime;

	/// <summary>
	/// An override that skips the base call loses the subscription (OnEnable) or leaves a dangling
	/// handler (OnDisable).
	/// </summary>
	public virtual void OnEnable()
	{
		AceButton.buttonDown += OnButtonClick;
	}

	public 	virtual	void OnDisable()
	{
		AceButton.buttonDown -= OnButtonClick;
	}

	public	virtual void OnButtonClick(object obj, System.EventArgs args)
	{
	}

	#region EMITTER

	public void PlayerSingleShotSound(string clipName)
	{
		if (AceEvents.PlaySingleShotSound != null)
		{
			AceEvents.PlaySingleShotSound( clipName, null);
		}
	}

	public	void	PlayLoopSpound(string clipName)
	{
		if (AceEvents.PlayLoopSound != null)
		{
			AceEvents.PlayLoopSound(clipName, null);
		}
	}

	public	void	StopLoopSpound(string clipName)
	{
		if (AceEvents.StopLoopSound != null)
		{
			AceEvents.StopLoopSound( clipName, null);
		}
	}

	public	bool	IsVideoAdAvailable()
	{
		if( AceEvents.CheckIfVideoAvailable != null)
		{
			// Cleared before the synchronous invoke, so the result is whatever a handler stores
			// during the call; with no subscriber the last stored value is returned.
			isVideoADDAvailable = false;
			AceEvents.CheckIfVideoAvailable( null, null);
		}
		return isVideoADDAvailable;
	}

	public	void	showADD()
	{
		if( AceEvents.showAdd != null)
		{
			// The GameObject name is passed as the sender.
			AceEvents.showAdd (this.name, null);
		}
	}

	public	void	ShowVideoReWard()
	{
		if( AceEvents.showVideo != null)
		{
			AceEvents.showVideo ( this.name, null);
		}
	}

	public	void	LoadScene(string sceneName)
	{
		// Starts loading in the background and returns at once.
		SceneManager.LoadSceneAsync( sceneName);
	}

	public void LoadScene(int sceneNumber)
	{
		SceneManager.LoadSceneAsync ( sceneNumber);
	}

	public	void	SubmitScoreToLeaderBoard( int score)
	{
		if( AceEvents.silentScoreSubmit != null)
		{
			AceEvents.silentScoreSubmit ( score, null);
		}
	}

	public	void	ShowLeaderBoard()
	{
		if( AceEvents.displayLeaderBoard != null)
		{
			AceEvents.displayLeaderBoard ( null, null);
		}
	}

	#endregion EMITTER
}
