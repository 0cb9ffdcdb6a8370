/*
 * Loads a scene asynchronously when enabled and shows its progress. currentType chooses the scene:
 * the next build index, a name stored in PlayerPrefs, or the value string. Update waits until the
 * coroutine has stored the AsyncOperation, then mirrors its progress into the fill image and a
 * percentage label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingScript : Ace
{
    public string value = "GamePlay";
    public loadingType currentType;
    AsyncOperation async;
    public Image progressBallImage;
    public Text loadinTextCount;

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine("loadLevel", 5);
        // The UI is reset before the first Update so the bar starts empty.
        loadinTextCount.text = "1%";
        progressBallImage.fillAmount = 0f;

    }

    
      

    void Update()
    {
        // async stays null until loadLevel assigns it, so Update does nothing before then.
        if(async == null)
        {
            return;
        }
        if(progressBallImage != null)
            progressBallImage.fillAmount = async.progress.Remap(0, .9f, 0, 1); // due to scenemanger progress val issue

        if(loadinTextCount != null)
        loadinTextCount.text = Mathf.RoundToInt( progressBallImage.fillAmount * 100f) + "%";
	}

    float startingVolume;

	IEnumerator loadLevel()
	{
        switch (currentType)
        {
            case loadingType.NextLevel:
                // For example, if the active scene has build index 2, scene 3 is loaded.
                async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
                break;
            case loadingType.LoadFromPlayerPrefence:
                // Here value is used as a PlayerPrefs key, and "GamePlay" is loaded when the key
                // is missing.
                async = Application.LoadLevelAsync (PlayerPrefs.GetString(value,"GamePlay"));
                break;
            case loadingType.LoadFromStringValue:
                async = Application.LoadLevelAsync(value);
                break;
        }


        yield return async;
    }

    public enum loadingType
    {
      NextLevel,
      LoadFromStringValue,
      LoadFromPlayerPrefence
    }

}
