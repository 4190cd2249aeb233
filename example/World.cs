// The scene that the scripts expect, as Unity's scene file would hold it: the objects, their components
// and the inspector values. The example and the tests build it here.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class World
{
    /// <summary>
    /// During Build the scene is not running yet, so SetActive only records the flag; Play later
    /// wakes only the objects left active.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    // Fills a component's inspector fields from name, value pairs.
    static T Set<T>(T c, params object[] fields) where T : Component
    {
        // Fields come in name, value pairs. A name with no such field makes GetField return null
        // and SetValue throw, and an odd count runs past the array's end.
        for (int i = 0; i < fields.Length; i += 2) PlayerLoop.Fill(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    static AudioSource Sound(string name) => Set(Add<AudioSource>(name), "clip", new AudioClip());

    static GameObject Item(string name, int index)
    {
        // Prefab takes the object out of the running scene, so Play never wakes it and
        // FindObjectsOfType misses it, yet Find still reaches it by name.
        GameObject g = PlayerLoop.Prefab(Make(name));
        // Yaw is 45 times the index, so the chair starts at 0 degrees and the table at 45.
        Set(g.AddComponent<item>(), "index", index, "rotation", new Vector3(0f, 45f * index, 0f));
        return g;
    }

    /// <summary>
    /// Each of these Animators starts disabled; a tap on the Stone object's StoneChanger switches
    /// the gate's and the rock's on.
    /// </summary>
    static GameObject Animated(string name) => Set(Add<Animator>(name), "enabled", false).gameObject;

    public static void Build()
    {
        // Destroys the previous build's objects but keeps PlayerPrefs, so a rebuild inside a test
        // restores any saved progress.
        PlayerLoop.NewScene();
        GameObject manager = Make("manager");
        GameManager gameManager = manager.AddComponent<GameManager>();
        ItemHolder itemHolder = Set(manager.AddComponent<ItemHolder>(), "Items", new[] { Item("chair", 0), Item("table", 1) });
        manager.AddComponent<PlaceItem>();
        HDK_AIWaypointNetwork[] networks = new HDK_AIWaypointNetwork[4];
        for (int i = 0; i < 4; i++) networks[i] = Add<HDK_AIWaypointNetwork>("network" + i);
        Set(manager.AddComponent<AISetting>(), "waypointNetwork", networks, "aiObject", Add<HDK_AIZombieStateMachine>("zombie"));
        Set(manager.AddComponent<UI_Managger>(), "Store", Make("Store", false));
        manager.AddComponent<AddsManager>();

        GameObject player = Add<HDK_PlayerHealth>("player").gameObject;
        Transform[] spawnPoints = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            spawnPoints[i] = Make("spawn" + i).transform;
            // Spawn point i sits at x equal to 10 times i with a yaw of 30 times i, so spawn3 is
            // at x 30 facing 90 degrees.
            spawnPoints[i].position = new Vector3(10f * i, 0f, 0f);
            spawnPoints[i].eulerAngles = new Vector3(0f, 30f * i, 0f);
        }

        GameObject stone = Make("Stone");
        stone.AddComponent<HDK_NormalDoor>();
        Set(stone.AddComponent<StoneChanger>(), "Gate", Animated("gate"), "Stone", Animated("rock"), "MissingStone", Make("MissingStone", false));
        Set(gameManager, "Enviroment", Make("Enviroment", false), "player", player, "playerPositionPerLevel", spawnPoints, "itemHolder", itemHolder,
            "audio_PickItem", Sound("pickSound"), "audio_DestroyITem", Sound("discardSound"), "audio_Placeitem", Sound("placeSound"), "audio_Click", Sound("clickSound"),
            "LevelComepete", Make("LevelComepete", false), "Map", Make("Map"), "door1", Add<HDK_NormalDoor>("door1").gameObject,
            "wood1", Make("wood1"), "wood2", Make("wood2", false), "plank", Add<PlankScript>("plank").gameObject, "Stone", stone,
            "LastDoor", Add<HDK_NormalDoor>("LastDoor").gameObject, "gcBool", Add<LastDoor>("wayout").gameObject, "first", Make("first"), "seccond", Make("seccond"));

        for (int i = 1; i <= 3; i++) Add<paper>("paper" + i);
        // The enemy starts inactive and is not woken by Play; EnemyTests waits for the spawner to
        // activate it.
        GameObject enemy = Make("enemy", false);
        Set(enemy.AddComponent<AI>(), "player", player, "agent", Set(enemy.AddComponent<NavMeshAgent>(), "stoppingDistance", 2f),
            "_renderer", enemy.AddComponent<Renderer>(), "_animator", enemy.AddComponent<Animator>(), "spaunedParticles", enemy.AddComponent<ParticleSystem>());
        SpawnManager spawner = Set(Add<SpawnManager>("spawner"), "enemy", enemy, "spawnTime", 20f, "factoreOfDecreaseSpawnTime", 1f, "spawnDistanceRange", new Vector2(5f, 10f));
        spawner.transform.position = new Vector3(0f, 0f, 20f);

        // 0.01 hours is 36 seconds, the countdown that ChestTests expects on a fresh run.
        Set(Add<ChestByTime>("chest"), "rewardCash", 100, "timeInHours", 0.01, "lockedObject", Make("locked"), "unlockedObject", Make("unlocked", false),
            "cashDisplayerText", Add<Text>("cash"), "hours", Add<Text>("hours"), "min", Add<Text>("min"), "sec", Add<Text>("sec"), "chestInfo", Add<Text>("chestInfo"));

        Set(Add<csLightIntancityControl>("light"), "_light", Set(Add<Light>("lamp"), "intensity", 1f));
        Set(Add<csPrefebMake>("maker"), "MakePrefeb", PlayerLoop.Prefab(Make("spark")).transform, "DeadTime", 2f);

        // Play comes last, after every field is filled, so each Awake and OnEnable sees the
        // finished scene; objects are woken in the order they were made.
        PlayerLoop.Play();
    }
}
