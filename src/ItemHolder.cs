/*
 * Saves the items a player places as numbered PlayerPrefs slots, with keys scoped by GameManager's
 * current level. Awake rebuilds the list by reading slots from 0 upward and spawning each item.
 * Adding or removing an item updates the list and rewrites every slot. A final slot with prefab
 * index -1 marks the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ItemHolder : MonoBehaviour {

    public Texture[] textures;
    public GameObject[] Items;
    static List<ItemPrefData> itemPrefsData;

    public static ItemHolder instance;
    
    

	// Use this for initialization
	void Awake () {
        instance = GetComponent<ItemHolder>();
        SetIndex();
        LoadItemData();
    }

    void SetIndex() {

    }

    public void AddItemsInEnviroment(int index, Transform objectSpawned) {
        // The new entry's itemDataIndex is the list size before adding.
        ItemPrefData dataToAdd = new ItemPrefData(GameManager.instance.curentLevel, index, itemPrefsData.Count, objectSpawned.position, objectSpawned.rotation.eulerAngles);
        // The spawned item holds the same instance that goes into the list, which
        // RemoveItemsFromEnviroment needs.
        objectSpawned.GetComponent<item>().prefsData = dataToAdd;

        itemPrefsData.Add(dataToAdd);

        SaveItemData();
    }

    public void RemoveItemsFromEnviroment(Transform ObjectToRemove) {
        // List.Remove compares by reference, because ItemPrefData does not override Equals. Later
        // entries move down one slot and are rewritten below.
        itemPrefsData.Remove(ObjectToRemove.GetComponent<item>().prefsData);
        SaveItemData();
    }

    void SaveItemData() {
        for(int i = 0; i < itemPrefsData.Count; i++) {
            if (itemPrefsData[i] != null)
            {
                ItemPrefData.AddInPrefs(itemPrefsData[i], i);
            }
            else {
                break;
            }
        }

        // Writes the end marker just past the last entry. For example, after removing one of three
        // items, slots 0 and 1 are rewritten and slot 2 gets -1, so loading never reaches the old
        // marker at slot 3.
        ItemPrefData.AddInPrefs(new ItemPrefData(), itemPrefsData.Count);
    }


    void LoadItemData() {
        itemPrefsData = new List<ItemPrefData>();
        int i = 0;
        while (true)
        {
            // A missing key also reads as -1 through the default in GetPrefs, so the loop ends at
            // the first unwritten slot.
            ItemPrefData tempItemData = ItemPrefData.GetPrefs(i);

            if (tempItemData == null)
            {
                break;
            }
            else {
                SpawnItem(tempItemData);
                itemPrefsData.Add(tempItemData);
                i++;
            }
        }
    }

    void SpawnItem(ItemPrefData itemData) {
        GameObject itemSpawned = Instantiate(Items[itemData.PrefabIndex], itemData.position, new Quaternion());
        itemSpawned.transform.eulerAngles = itemData.rotation;
        itemSpawned.GetComponent<item>().prefsData = itemData;
        itemSpawned.GetComponent<item>().PlaceItem(false);
    }

    public class ItemPrefData {
        int level;
        public int PrefabIndex;
        public int itemDataIndex;
        public Vector3 position;
        public Vector3 rotation;


        public ItemPrefData(int _level, int _PrefabIndex, int _itemDataIndex, Vector3 _position, Vector3 _rotation) {
            level = _level;
            PrefabIndex = _PrefabIndex;
            position = _position;
            rotation = _rotation;
            itemDataIndex = _itemDataIndex;
        }

        public ItemPrefData() {
            // This reads GameManager.instance, so GameManager's Awake must run first. GetPrefs
            // relies on it to choose the current level's keys.
            level = GameManager.instance.curentLevel;
            PrefabIndex = -1;
            position = Vector3.zero;
            rotation = Vector3.zero;
            itemDataIndex = 0;
        }


        public static void AddInPrefs(ItemPrefData data, int itemDataIndex) {
            // Keys combine slot and level. For example, slot 2 on level 1 gives
            // "itemDataIndex_2_level1PrefabIndex".
            PlayerPrefs.SetInt("itemDataIndex_" + itemDataIndex + "_level" + data.level + "PrefabIndex", data.PrefabIndex);
            PlayerPrefsX.SetVector3("itemDataIndex_" + itemDataIndex + "_level" + data.level + "position", data.position);
            PlayerPrefsX.SetVector3("itemDataIndex_" + itemDataIndex + "_level" + data.level + "rotation", data.rotation);
        }

        public static ItemPrefData GetPrefs(int itemDataIndex) {
            ItemPrefData itemData = new ItemPrefData();
            itemData.PrefabIndex = PlayerPrefs.GetInt("itemDataIndex_" + itemDataIndex + "_level" + itemData.level + "PrefabIndex", -1);
            if (itemData.PrefabIndex == -1) {
                return null;
            }
            itemData.position = PlayerPrefsX.GetVector3("itemDataIndex_" + itemDataIndex + "_level" + itemData.level + "position", Vector3.zero);
            itemData.rotation = PlayerPrefsX.GetVector3("itemDataIndex_" + itemDataIndex + "_level" + itemData.level + "rotation", Vector3.zero);
            itemData.itemDataIndex = itemDataIndex;
            return itemData;
        }
    }
}
