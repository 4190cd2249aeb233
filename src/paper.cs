/*
 * A click adds one to the shared static count and hides the paper.
 */
using UnityEngine;

public class paper : MonoBehaviour {

    public static int paperCount = 0;

    void OnMouseDown() {
        paperCount++;
        gameObject.SetActive(false);
    }
}
