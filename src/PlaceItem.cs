/*
 * Buys, spawns, rotates, places or discards one item at this object's position. SetItemToPlace
 * chooses the prefab and price, and the other methods act on spawnedItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaceItem : MonoBehaviour {

    /// <summary>
    /// Static, so every PlaceItem instance shares the chosen prefab, while spawnedItem and
    /// itemPrice belong to each instance.
    /// </summary>
    static GameObject itemToPlace = null;
    GameObject spawnedItem = null;
    public static PlaceItem instance;
    int itemPrice = 0;

    // Use this for initializatio
    void Awake() {
        instance = GetComponent<PlaceItem>();
    }

    public void SetItemToPlace(GameObject _itemToplace ,bool setSpawnedItem = false, int price = 0) {
        itemToPlace = _itemToplace;
        if (setSpawnedItem)
        {
            spawnedItem = _itemToplace;
        }
        itemPrice = price;
    }

    public void BuyandSpawnItem() {
        // Equal coins are enough: 100 coins and a price of 100 leave 0.
        if (Constants.Coins >= itemPrice)
        {
            Constants.Coins -= itemPrice;
            spawnedItem = Instantiate(itemToPlace, transform.position, Quaternion.Euler(itemToPlace.GetComponent<item>().rotation));
            spawnedItem.GetComponent<item>().SetData(transform);
        }
        else
        {
            UI_Managger.Instance.Store.SetActive(true);
        }
    }

    public void PlaceItemInEnv() {
        // spawnedItem must be set. After DiscardITem it stays null until another item is bought or
        // set.
        spawnedItem.GetComponent<item>().PlaceItem(true);
    }

    public void DiscardITem() {
        Destroy(spawnedItem);
        spawnedItem = null;
        GameManager.instance.audio_DestroyITem.PlayOneShot(GameManager.instance.audio_DestroyITem.clip);
    }

    public void RotateItem(float rotateAngle) {
        spawnedItem.GetComponent<item>().RotationOnButtonClick(rotateAngle);
    }
}
