/*
 * Collects every Level under this object, inactive ones included, and activates the one whose id
 * matches the current campaign number from GameManager. It can also run the suggestion search for
 * every level that has no stored suggestion yet.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LevelManager : MonoBehaviour {
    //attribute
    List<Level> allLevels;

    //method
    void Awake()
    {
        allLevels = GetComponentsInChildren<Level>(true).ToList<Level>();
    }
    // Use this for initialization
    void Start ()
    {
        // Without a GameManager instance, no level is activated.
        if (Singleton<GameManager>.GetInstance() != null)
        {
            int currentCampaign = Singleton<GameManager>.GetInstance().gameInformation.currentCampaign;
            Level level = FindLevelById(currentCampaign);

            //active level
            if (level != null)
                level.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the first level with that id, or null when none matches.
    /// </summary>
    Level FindLevelById(int id)
    {
        foreach (Level l in allLevels)
        {
            if (l.id == id)
            {
                return l;
            }
        }
        return null;
    }

    public void FindSuggestPathForAllLevels()
    {
        //find suggest path
        Suggestion[] suggestions = GetComponentsInChildren<Suggestion>(true);
        foreach (Suggestion suggestion in suggestions)
        {
            // Levels that already have a suggestion are skipped, so only cleared or new ones are
            // searched.
            if (suggestion.suggestingPath == null || suggestion.suggestingPath.Count == 0)
            {
                // BuildNodeGraph must come first because it fills each dot's possibleMoves and
                // seeds the start path that SearchSuggestedPath reads.
                suggestion.BuildNodeGraph();
                suggestion.SearchSuggestedPath();
            }
        }
    }

    // Update is called once per frame
    void Update () {
    }
}
