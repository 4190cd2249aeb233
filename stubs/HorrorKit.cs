// Stand-ins for the horror kit's scripts (HDK_*) that the game's scripts call: plain, called members only.
using UnityEngine;

public class HDK_PlayerHealth : MonoBehaviour
{
    public float health = 100f;
    public void FallingDamage(float damage) => health -= damage;
}

public class HDK_PauseManager : MonoBehaviour
{
    public static bool GamePaused;
}

public enum SafeMode { Locked, Open }

// A tap opens the door, as the kit's door does.
public class HDK_NormalDoor : MonoBehaviour
{
    public SafeMode TypeOfSafe = SafeMode.Locked;
    void OnMouseDown() => TypeOfSafe = SafeMode.Open;
}

public class HDK_AIWaypointNetwork : MonoBehaviour { }

public class HDK_AIZombieStateMachine : MonoBehaviour
{
    public HDK_AIWaypointNetwork _waypointNetwork;
}
