/*
 * Drives level progress for the scene and stores the step reached as the "level" PlayerPrefs
 * integer. Awake places the player for that step, Start restores the objects of finished steps,
 * and Update watches the doors, plank and last door, moving the saved step forward as each one
 * completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    [SeparatorAttribute("Levels Data")]
    [SerializeField] GameObject Enviroment = null;
    [SerializeField] GameObject player = null;
    [SerializeField] Transform[] playerPositionPerLevel = null;
    [HideInInspector]public ItemHolder itemHolder = null;
    
    [SeparatorAttribute("audio")]
    public AudioSource audio_PickItem=null, audio_DestroyITem=null, audio_Placeitem=null;
    [SerializeField] AudioSource audio_Click=null;

    [HideInInspector] public int curentLevel = 0;
    public static GameManager instance;
	
    public static int level=0;
    public GameObject LevelComepete;

	[SeparatorAttribute("Task1")]
	public GameObject Map;

	[SeparatorAttribute("Task2")]
	public GameObject door1;

	[SeparatorAttribute("task 3")]
	public GameObject wood1, wood2, plank;
	[SeparatorAttribute("task 4")]
	public GameObject Stone;

       [SeparatorAttribute("Task 5")]
	public GameObject LastDoor;


	private bool door1bool = true;
	private bool door1boolcounter = true;
	
	private bool stone1 = true;
	private bool stone1counter = true;

	private bool lastDoorBool1 = true;
	private bool lastDoorBool2 = true;

	public GameObject gcBool;

	[SeparatorAttribute("Buttons E/D")]
	public GameObject first, seccond;

    public void Awake()
    {
        // This runs before the "level" key is created. On a first launch PlayerPrefs.GetInt
        // returns 0, so the player starts at playerPositionPerLevel[0].
        SetLevel();
        // ItemHolder and PlaceItem reach this object through instance. ItemHolder's pref keys also
        // use curentLevel, so both are set here in Awake.
        instance = GetComponent<GameManager>();
		curentLevel = Constants.CurrentLevel;
		if(!PlayerPrefs.HasKey("level")){
			PlayerPrefs.SetInt("level", 0);
			PlayerPrefs.Save();
		}

		level = PlayerPrefs.GetInt("level");
		Debug.Log(PlayerPrefs.GetInt("level"));
    }

	void Start(){
		// Each check restores the result of one finished step. For example, a saved level of 3
		// hides the map, opens door1 and swaps the wood objects.
		if(PlayerPrefs.GetInt("level") >= 1){
			Map.SetActive(false);
		}
		if(PlayerPrefs.GetInt("level") >= 2){
			door1.GetComponent<HDK_NormalDoor>().TypeOfSafe = SafeMode.Open;
		}

		if(PlayerPrefs.GetInt("level") >= 3){
			wood1.SetActive(false);
			wood2.SetActive(true);
			plank.SetActive(false);
		}

		if(PlayerPrefs.GetInt("level") >= 4){
			Stone.GetComponent<HDK_NormalDoor>().TypeOfSafe = SafeMode.Open;
			Stone.GetComponent<StoneChanger>().Gate.GetComponent<Animator>().enabled = true;
			Stone.GetComponent<StoneChanger>().Stone.GetComponent<Animator>().enabled = true;
			Stone.GetComponent<StoneChanger>().MissingStone.SetActive(true);

		}
	}

    private void SetLevel() {

        if (Enviroment){
            Enviroment.SetActive(true);
        }
		// The spawn position and rotation follow the saved level.
		player.transform.position = playerPositionPerLevel[PlayerPrefs.GetInt("level")].transform.position;
		// Level 2 and above pass one less, so 2 gives 1 and 3 gives 2. Levels 0 and 1 pass
		// unchanged.
		if(PlayerPrefs.GetInt("level") >= 2){
			AISetting.ChangeAiStatus(PlayerPrefs.GetInt("level") -1);
		}else{
			AISetting.ChangeAiStatus(PlayerPrefs.GetInt("level"));
		}

		// The saved level stays between 0 and 4, so playerPositionPerLevel needs five entries.
		player.transform.rotation = playerPositionPerLevel[PlayerPrefs.GetInt("level")].transform.rotation;

    }

    public void PlayClickSound(){
        audio_Click.PlayOneShot(audio_Click.clip);
    }

	void Update(){

		if(first.activeInHierarchy){
			seccond.SetActive(false);
		}else{
			seccond.SetActive(true);
		}

		// task 1
        if (door1.GetComponent<HDK_NormalDoor>().TypeOfSafe == SafeMode.Open && door1bool && door1boolcounter)
        {
			// Cleared on the first frame the door is open, so the save and the event run once per
			// session.
			door1boolcounter = false;
			if(PlayerPrefs.GetInt("level") <= 1){
					PlayerPrefs.SetInt("level", 2);
					AddsManager.Instance.LogEvent("task 1");
			}
        }

		if(plank.GetComponent<PlankScript>().PlankPlaced){
			// Reset here so this block runs once per placement.
			plank.GetComponent<PlankScript>().PlankPlaced = false;
			wood1.SetActive(false);
			wood2.SetActive(true);
			plank.SetActive(false);
			PlayerPrefs.SetInt("level", 3);
			AddsManager.Instance.LogEvent("task 2");
		}

		// task 3
        if (Stone.GetComponent<HDK_NormalDoor>().TypeOfSafe == SafeMode.Open && stone1 && stone1counter)
        {
            stone1counter = false;
			// Progress only moves forward: a saved level above 3 is left as it is.
			if(PlayerPrefs.GetInt("level") <= 3){
					PlayerPrefs.SetInt("level", 4);
					AddsManager.Instance.LogEvent("task 3");
					Debug.Log("Ralvitia");
			}
        }

		
		// task 4
		if(gcBool.GetComponent<LastDoor>().GameComeplete && (LastDoor.GetComponent<HDK_NormalDoor>().TypeOfSafe == SafeMode.Open) && lastDoorBool1 && lastDoorBool2 ){
			
			lastDoorBool2 = false;

			// Finishing resets the saved level to 0, so the next launch starts from the first
			// spawn point with nothing restored.
			if(PlayerPrefs.GetInt("level") == 4){
					AddsManager.Instance.LogEvent("task 4");
					PlayerPrefs.SetInt("level", 0);
					AddsManager.Instance.GameComplete();
					LevelComepete.SetActive(true);
					Debug.Log("Ralvitia");
			}

		}


	}

}
