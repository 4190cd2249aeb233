/*
 * Tests run the scene through a player loop and check that the saved "level" in PlayerPrefs
 * decides where the player spawns, which objects show, which doors are open and which waypoint
 * network the zombie follows. Tapping objects raises the saved level from 2 to 4, and tapping the
 * way out at level 4 completes the level and saves 0.
 */
using UnityEngine;
using Xunit;

public class TaskTests : SceneTest
{
    static bool Showing(string name) => Find(name).activeInHierarchy;

    /// <summary>
    /// Taps each named object in order, runs the loop for a tenth of a second so the taps take
    /// effect, then returns the saved level; for example, tapping door1 from a fresh start returns
    /// 2.
    /// </summary>
    static int TapAndSave(params string[] names)
    {
        foreach (string name in names) PlayerLoop.Tap(Find(name));
        PlayerLoop.Run(0.1f);
        return PlayerPrefs.GetInt("level");
    }

    [Fact]
    public void SavedLevelFourRestoresTheWorld()
    {
        PlayerPrefs.SetInt("level", 4);
        World.Build();
        PlayerLoop.Run(0.1f);
        Transform player = Find("player").transform, point = Find("spawn4").transform;
        Assert.Equal(point.position, player.position);
        Assert.Equal(point.eulerAngles, player.eulerAngles);
        Assert.Same(Get<HDK_AIWaypointNetwork>("network3"), Get<HDK_AIZombieStateMachine>("zombie")._waypointNetwork);
        Assert.False(Showing("Map"));
        Assert.Equal(SafeMode.Open, Get<HDK_NormalDoor>("door1").TypeOfSafe);
        Assert.Equal(SafeMode.Open, Get<HDK_NormalDoor>("Stone").TypeOfSafe);
        Assert.True(Showing("wood2") && !Showing("wood1") && !Showing("plank"));
        Assert.True(Showing("MissingStone") && Get<Animator>("gate").enabled && Get<Animator>("rock").enabled);
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void NoSaveStartsAtLevelZeroOnPointZero()
    {
        // With a default of -1, this passes only if a 0 was actually stored, not if the key is
        // absent.
        Assert.Equal(0, PlayerPrefs.GetInt("level", -1));
        Assert.Equal(Find("spawn0").transform.position, Find("player").transform.position);
        Assert.True(Showing("Enviroment") && Showing("Map") && Showing("plank") && !Showing("MissingStone"));
    }

    [Fact]
    public void TasksAdvanceTheLevelToTheWayOut()
    {
        Assert.Equal(2, TapAndSave("door1"));
        Assert.Equal(3, TapAndSave("plank"));
        Assert.True(Showing("wood2") && !Showing("wood1") && !Showing("plank"));
        Assert.Equal(4, TapAndSave("Stone"));
        Assert.True(Showing("MissingStone"));
        Assert.False(Showing("LevelComepete"));
        // LastDoor is tapped before wayout; at level 4 this pair completes the level and saves 0.
        Assert.Equal(0, TapAndSave("LastDoor", "wayout"));
        Assert.True(Showing("LevelComepete"));
    }

    [Fact]
    public void WayOutBelowLevelFourCompletesNothing()
    {
        // At level 2 the same pair leaves the saved level at 2.
        Assert.Equal(2, TapAndSave("door1", "LastDoor", "wayout"));
        Assert.False(Showing("LevelComepete"));
    }

    [Fact]
    public void ClickSoundAndTheSecondButtonShowOnlyWhileTheFirstIsHidden()
    {
        Get<GameManager>("manager").PlayClickSound();
        Assert.Equal(1, Get<AudioSource>("clickSound").oneShots);
        PlayerLoop.Run(0.1f);
        // The second button stays hidden until a later loop run after first is deactivated.
        Assert.False(Showing("seccond"));
        Find("first").SetActive(false);
        PlayerLoop.Run(0.1f);
        Assert.True(Showing("seccond"));
    }

    [Fact]
    public void WaypointsChosenFromTheUiAreSetOnTheZombie()
    {
        Get<AISetting>("manager").ChangeAiStatusFromui(2);
        Assert.Same(Get<HDK_AIWaypointNetwork>("network2"), Get<HDK_AIZombieStateMachine>("zombie")._waypointNetwork);
    }
}
