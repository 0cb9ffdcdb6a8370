/*
 * ScriptableObject asset that copies per-level try counts from PlayerPrefs into the tryCount list.
 */
using System.Collections.Generic;
 
 
using UnityEngine;
 

[CreateAssetMenu]
public class tryCountData : ScriptableObject
{
    [Range(0,3)]
    public int Update;
    public List<int> tryCount = new List<int>() ;
    void Start()
    {
        
    }
      
    void OnValidate()
    {
        tryCount.Clear();
        // Every validation rebuilds the list from keys TryCount_Level_0 to TryCount_Level_80, and
        // a missing key reads as 0.
        for (int i = 0; i < 81 ; i++)
        {
            tryCount.Add(PlayerPrefs.GetInt("TryCount_Level_" + i , 0));
        }
    }
}
