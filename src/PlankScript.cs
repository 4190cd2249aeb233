/*
 * Sets PlankPlaced once its object is clicked; nothing here clears it.
 */
using UnityEngine;

public class PlankScript : MonoBehaviour {

    public bool PlankPlaced = false;

    void OnMouseDown() {
        PlankPlaced = true;
    }
}
