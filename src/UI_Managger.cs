/*
 * Awake publishes this component in the static Instance so other scripts can reach it.
 */
using UnityEngine;

public class UI_Managger : MonoBehaviour {

    public static UI_Managger Instance;
    public GameObject Store;

    void Awake() {
        Instance = GetComponent<UI_Managger>();
    }
}
