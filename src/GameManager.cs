/*
 * Holds the game's GameInformation, which the program fills with the chosen level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public GameInformation gameInformation = new GameInformation();
}
