// Stand-ins for the outside scripts that the game's scripts name besides Unity and the horror kit:
// the PlayerPrefsX helper, the inspector's Separator heading and the ads and analytics service (no ads are shown).
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetVector3(string key, Vector3 value) => PlayerPrefs.SetString(key, string.Join(" ", new[] { value.x, value.y, value.z }.Select(f => f.ToString(CultureInfo.InvariantCulture))));

    public static Vector3 GetVector3(string key, Vector3 defaultValue)
    {
        if (!PlayerPrefs.HasKey(key)) return defaultValue;
        float[] v = PlayerPrefs.GetString(key).Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }
}

public class SeparatorAttribute : System.Attribute
{
    public SeparatorAttribute(string title) { }
}

public class AddsManager : MonoBehaviour
{
    public static AddsManager Instance;
    void Awake() => Instance = GetComponent<AddsManager>();
    public void LogEvent(string eventName) => Debug.Log("event: " + eventName);
    public void GameComplete() => Debug.Log("event: game complete");
}
