/*
 * Drives the shop through PlaceItem.instance. Buy moves the manager to a given x, selects a prefab
 * at a cost of 10, buys it and returns the newest item in the scene. The tests check coins taken,
 * the Store shown when coins run short, rotating, placing and discarding with their sounds, and
 * placed items rebuilt from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    static PlaceItem shop => PlaceItem.instance;

    static item[] Items() => Object.FindObjectsOfType<item>();

    item Buy(string name, float x)
    {
        // The x set here is where the bought copy ends up, as the restore check at the end of the
        // third test expects.
        Find("manager").transform.position = new Vector3(x, 0f, 0f);
        shop.SetItemToPlace(Find(name), false, 10);
        shop.BuyandSpawnItem();
        // Last works because each new GameObject is appended to the scene list, and
        // FindObjectsOfType keeps that order.
        return Items().Last();
    }

    [Fact]
    public void BuyingSpawnsACopyAndTakesThePriceOrOpensTheStore()
    {
        Constants.Coins = 15;
        item bought = Buy("table", 0f);
        Assert.Equal(5, Constants.Coins);
        Assert.Equal(1, Assert.Single(Items()).index);
        Assert.Equal(45f, bought.transform.eulerAngles.y);

        // 5 coins is short of the 10 asked, so the test expects no new copy and the Store object
        // shown.
        Buy("table", 0f);
        Assert.True(Find("Store").activeInHierarchy);
        Assert.Single(Items());
        Assert.Equal(5, Constants.Coins);
    }

    [Fact]
    public void BoughtItemIsRotatedPlacedAndDiscarded()
    {
        Constants.Coins = 10;
        item chair = Buy("chair", 0f);
        Assert.Same(Find("manager").transform, chair.transform.parent);
        shop.RotateItem(90f);
        Assert.Equal(90f, chair.transform.eulerAngles.y);
        shop.PlaceItemInEnv();
        Assert.Null(chair.transform.parent);
        Assert.Equal(1, Get<AudioSource>("placeSound").oneShots);

        shop.DiscardITem();
        Assert.Empty(Items());
        Assert.Equal(1, Get<AudioSource>("discardSound").oneShots);
    }

    [Fact]
    public void PlacedItemsComeBackButOnePickedUpAndDiscardedDoesNot()
    {
        Constants.Coins = 30;
        item first = Buy("chair", 1f);
        shop.PlaceItemInEnv();
        Buy("table", 2f);
        shop.RotateItem(90f);
        shop.PlaceItemInEnv();
        Buy("chair", 3f);
        shop.PlaceItemInEnv();
        PlayerLoop.Tap(first.gameObject);
        Assert.Equal(1, Get<AudioSource>("pickSound").oneShots);
        shop.DiscardITem();
        Assert.False(first);

        // Build keeps PlayerPrefs, so only the saved items come back: the table at x 2 with yaw 45
        // plus 90, which is 135, then the chair at x 3. The first chair, picked up and discarded,
        // does not return.
        World.Build();
        item[] restored = Items();
        Assert.Equal(new[] { 1, 0 }, restored.Select(i => i.index));
        Assert.Equal(new[] { 2f, 3f }, restored.Select(i => i.transform.position.x));
        Assert.Equal(new[] { 135f, 0f }, restored.Select(i => i.transform.eulerAngles.y));
    }
}
