/*
 * Spins this object about its z axis by a given angle over a given number of seconds, as a
 * coroutine that updates once per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateByAngle : MonoBehaviour {
    //===========SYSTEM===========//
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public IEnumerator Rotate(float angle, float time)
    {
        float tPos = 0;
        float originalRotation = transform.eulerAngles.z;
        float finishRotation = transform.eulerAngles.z + angle;
        while (tPos < 1)
        {
            // tPos can pass 1 on the last frame; Lerp clamps it, so the rotation ends exactly on
            // finishRotation. A time of 0 makes tPos infinite, and the rotation finishes in one
            // step.
            tPos += Time.deltaTime / time;
            float currentRotation = Mathf.Lerp(originalRotation, finishRotation, tPos);
            // x and y rotation are reset to 0 on every step.
            transform.eulerAngles = new Vector3(0, 0, currentRotation);

            yield return false;
        }
    }
}
