using UnityEngine;

public class AISetting : MonoBehaviour {

	[SerializeField]
	private HDK_AIWaypointNetwork[] waypointNetwork;

	[SerializeField]

    private HDK_AIZombieStateMachine aiObject;


	/// <summary>
	/// Shared with the static method; the last AISetting to run Awake sets it.
	/// </summary>
	private static AISetting instence;

	private void Awake(){
		instence = GetComponent<AISetting> ();
	}



	private void setInstence(){
		instence = GameObject.FindObjectOfType<AISetting> ();
	}



	public static void ChangeAiStatus(int wayPointNetworkNumber){
	
		if (instence == null) {
			AISetting aiSetting = new AISetting ();
			aiSetting.setInstence ();
		}

		// The number must be a zero-based index within waypointNetwork's length.
		instence.aiObject._waypointNetwork = instence.waypointNetwork[wayPointNetworkNumber];

	}

	public void ChangeAiStatusFromui(int wayPointNetworkNumber){
	
		instence.aiObject._waypointNetwork = instence.waypointNetwork[wayPointNetworkNumber];

	}

}
