using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward chest whose unlock moment is saved in PlayerPrefs under "UnlockChestTime", so the
/// countdown continues across sessions.
/// </summary>
public class ChestByTime : MonoBehaviour
{
    [SerializeField] int rewardCash = 0;
    [SerializeField] double timeInHours;
    [SerializeField] GameObject lockedObject = null, unlockedObject = null;
    [SerializeField] Text cashDisplayerText = null, hours = null, min = null, sec = null, chestInfo = null;
    int time;

    [SerializeField] bool clearPrefs = false;

    System.DateTime currentDate, targetDate;
    // Start is called before the first frame update
    void Awake()
    {
        // Wipes all PlayerPrefs, including level and item data, not only the chest time.
        if(Application.isEditor && clearPrefs){
            PlayerPrefs.DeleteAll();
            Debug.Log("prefs reset playerPRefs");
        }
        // On first run, the chest unlocks timeInHours after now.
        if (!PlayerPrefs.HasKey("UnlockChestTime"))
        {
            System.DateTime unlockDate = System.DateTime.Now;
            // Add the time u want the chest to unlock after
            unlockDate = unlockDate.AddHours(timeInHours); //u can modify it in minutes , seconds,days ,hours , and so on
            // Stored as DateTime.ToBinary in text form, because PlayerPrefs has no 64-bit type.
            // It is parsed back just below.
            PlayerPrefs.SetString("UnlockChestTime", unlockDate.ToBinary().ToString());
            Debug.Log(unlockDate.ToString());
        }

        targetDate = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("UnlockChestTime")));
        lockedObject.SetActive(true);
        unlockedObject.SetActive(false);
        StartCoroutine(Timer());
    }

    public void GetReward(){
        // Nothing here checks that the chest is unlocked; the reward depends on the caller showing
        // unlockedObject only after the time has passed.
        Constants.Coins += rewardCash;
        System.DateTime unlockDate = System.DateTime.Now;
            // Add the time u want the chest to unlock after
            unlockDate = unlockDate.AddHours(timeInHours); //u can modify it in minutes , seconds,days ,hours , and so on
            PlayerPrefs.SetString("UnlockChestTime", unlockDate.ToBinary().ToString());

        targetDate = unlockDate;
        lockedObject.SetActive(true);
        unlockedObject.SetActive(false);
        // CompareTime stops all coroutines once the chest unlocks, so the timer is restarted here.
        StartCoroutine(Timer());
    }


    void CompareTime()
    {
        currentDate = System.DateTime.Now;
        if (targetDate < currentDate)
        {
            lockedObject.SetActive(false);
            unlockedObject.SetActive(true);
            chestInfo.text = "Get " + rewardCash.ToString() + " cash in Now.";
            // Stops the Timer loop, which is the only way it ends.
            StopAllCoroutines();
        }
        else
        {
            System.TimeSpan difference = targetDate.Subtract(currentDate);
            // Shows the whole hours, so 26 hours remaining shows as 26.
            hours.text = ((int)difference.TotalHours).ToString();
            min.text = difference.Minutes.ToString();
            sec.text = difference.Seconds.ToString();

            string timeLeft = ((int)difference.TotalHours).ToString() + " : "+difference.Minutes.ToString() + " : " + difference.Seconds.ToString() ;
            chestInfo.text = "Get " + rewardCash.ToString() + " cash in " + timeLeft +" .";

        }
    }

    IEnumerator Timer()
    {
        do
        {
            CompareTime();
            yield return new WaitForSeconds(1f);
        } while (true);
       
    }
}
