/*
 * Unity component holding public id, cost and name values, editable in the Inspector.
 */
using UnityEngine;

public class CharacterInfo : MonoBehaviour {
    public int id;
    public int cost;
    public string name;
}
