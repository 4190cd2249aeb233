/*
 * A click shows MissingStone and switches on the Animators of the Gate and Stone objects.
 */
using UnityEngine;

public class StoneChanger : MonoBehaviour {

    public GameObject Gate, Stone, MissingStone;

    void OnMouseDown() {
        MissingStone.SetActive(true);
        Gate.GetComponent<Animator>().enabled = true;
        Stone.GetComponent<Animator>().enabled = true;
    }
}
