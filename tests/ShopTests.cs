using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run of the example's scene with no progress saved.
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        paper.paperCount = 0;
        HDK_PauseManager.GamePaused = false;
        World.Build();
    }

    protected static GameObject Find(string name) => PlayerLoop.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static item[] Items() => Object.FindObjectsOfType<item>();
}

public class ShopTests : SceneTest
{
    [Fact]
    public void BuyingSpawnsACopyAndTakesThePriceOrOpensTheStore()
    {
        PlaceItem shop = Get<PlaceItem>("manager");
        Constants.Coins = 60;
        shop.SetItemToPlace(Find("table"), false, 50);
        shop.BuyandSpawnItem();
        Assert.Equal(10, Constants.Coins);
        item bought = Assert.Single(Items());
        Assert.Equal(1, bought.index);
        Assert.Equal(45f, bought.transform.eulerAngles.y);

        shop.BuyandSpawnItem();
        Assert.True(Find("Store").activeInHierarchy);
        Assert.Single(Items());
        Assert.Equal(10, Constants.Coins);
    }
}
