/*
 * Shows a one-shot countdown. StartTimer records the start and end times, shows Container and
 * schedules DisableContainer to run after the lifetime. Until the end time passes, Update
 * refreshes fillImage and the rounded seconds in Count.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// For One Time Events
/// </summary>
public class AceTimer : Ace
{
    public GameObject Container;
    public Text Count;
    public Image fillImage;
    [HideInInspector]
    public float LifeTime;
    float startTime;
    float EndTime;
    float totalSeconds;
    public bool isInverse;
    [TextArea]
    public string Notes;
    public override void OnEnable()
    {
        // The container is hidden on every enable, so nothing shows until StartTimer is called.
        DisableContainer();
    }

    public void StartTimer( float lifeTime)
    {
        totalSeconds = lifeTime;
        startTime = Time.time;
        // For example, a timer started at 10 s with a lifetime of 5 gets an EndTime of 15, and
        // Update stops refreshing once Time.time reaches it.
        EndTime = totalSeconds + startTime;
      
        Container.SetActive(true);
        // Invoke looks the method up by its string name, so renaming DisableContainer breaks the
        // scheduled hide.
        Invoke("DisableContainer", lifeTime);
    }

    void OnValidate()
    {
        // Notes is rebuilt on every validation, so edits typed into it in the Inspector are
        // overwritten.
        Notes = " call AceTimer XTimer.StartTimer( life time ) ";
        Notes += "\n use isInverse ,for 0 to 1 ,instead 1 to 0 fill amount";

    }
    void DisableContainer()
    {
        Container.SetActive(false);

    }

    void Update()
    {
        // isInverse picks the second branch, which uses reversed Remap ranges.
        if(EndTime >Time.time && !isInverse)
        {
            float seconds = totalSeconds - Time.time.Remap(startTime, EndTime, 0, totalSeconds);
            fillImage.fillAmount = seconds.Remap(0, totalSeconds, 0, 1);
            Count.text = Mathf.RoundToInt(seconds) + "";
        }else if(EndTime > Time.time)
        {
            float seconds = totalSeconds - Time.time.Remap(startTime, EndTime, totalSeconds, 0);
            fillImage.fillAmount = seconds.Remap(totalSeconds, 0, 1, 0);
            Count.text = Mathf.RoundToInt(seconds) + "";
        }
    }
}
