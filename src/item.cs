/*
 * SetData hangs the item under the placer. PlaceItem unhooks it and, when saving, records it with
 * ItemHolder and plays the place sound. A tap drops that record and hands the item back to the
 * shop's PlaceItem.
 */
using UnityEngine;

/// <summary>
/// On each item prefab: positioned under the placer while bought or picked up, then placed and saved.
/// </summary>
public class item : MonoBehaviour {

    public int index;
    public Vector3 rotation;
    [HideInInspector] public ItemHolder.ItemPrefData prefsData;

    public void SetData(Transform placer) {
        transform.parent = placer;
    }

    public void PlaceItem(bool save) {
        transform.parent = null;
        if (save) {
            ItemHolder.instance.AddItemsInEnviroment(index, transform);
            GameManager.instance.audio_Placeitem.PlayOneShot(GameManager.instance.audio_Placeitem.clip);
        }
    }

    public void RotationOnButtonClick(float angle) {
        transform.eulerAngles += new Vector3(0f, angle, 0f);
    }

    void OnMouseDown() {
        ItemHolder.instance.RemoveItemsFromEnviroment(transform);
        // global:: picks the PlaceItem class, because inside item the bare name PlaceItem means
        // this class's own method.
        global::PlaceItem.instance.SetItemToPlace(gameObject, true);
        GameManager.instance.audio_PickItem.PlayOneShot(GameManager.instance.audio_PickItem.clip);
    }
}
