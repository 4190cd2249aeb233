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
}
