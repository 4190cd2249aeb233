/*
 * Sets GameComeplete once its object is clicked; nothing here clears it.
 */
using UnityEngine;

public class LastDoor : MonoBehaviour {

    public bool GameComeplete = false;

    void OnMouseDown() {
        GameComeplete = true;
    }
}
