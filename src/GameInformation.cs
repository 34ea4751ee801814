/// <summary>
/// Holds the number of the level that is chosen for play.
/// </summary>
[System.Serializable]
public class GameInformation {
    public int currentCampaign;
}
