using UnityEngine;

public class MyPlayerManager : MonoBehaviour {
    public int suggestRemainingTime = 10;

    //===========SYSTEM===========//
    void Awake()
    {
        // The value set here is the count for a new player.
        suggestRemainingTime = PlayerPrefs.GetInt("suggestRemainingTime", suggestRemainingTime);
    }

    //===========PUBLIC===========//
    public void UsingSuggest()
    {
        suggestRemainingTime--;
        PlayerPrefs.SetInt("suggestRemainingTime", suggestRemainingTime);
        PlayerPrefs.Save();
    }
}
