using UnityEngine;

public static class Constants {

    /// <summary>
    /// The player's cash, kept in PlayerPrefs under "Coins".
    /// </summary>
    public static int Coins {
        get { return PlayerPrefs.GetInt("Coins"); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public static int CurrentLevel = 0;
}
