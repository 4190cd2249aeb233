/*
 * Swaps the zombie AI's waypoint network for one picked by index from a serialized array, through
 * a static instance set in Awake or found in the scene.
 */
using UnityEngine;

public class AISetting : MonoBehaviour {

	[SerializeField]
	private HDK_AIWaypointNetwork[] waypointNetwork;

	[SerializeField]

    private HDK_AIZombieStateMachine aiObject;


	private static AISetting instance;

	private void Awake(){
		instance = GetComponent<AISetting> ();
	}



	private void setInstance(){
		instance = GameObject.FindObjectOfType<AISetting> ();
	}



	public static void ChangeAiStatus(int wayPointNetworkNumber){
	
		if (instance == null) {
			AISetting aiSetting = new AISetting ();
			aiSetting.setInstance ();
		}

		// The index must lie within waypointNetwork's bounds, or indexing throws.
		instance.aiObject._waypointNetwork = instance.waypointNetwork[wayPointNetworkNumber];

	}

	public void ChangeAiStatusFromui(int wayPointNetworkNumber){
	
		// Uses the static instance rather than this object, so Awake must have run first.
		instance.aiObject._waypointNetwork = instance.waypointNetwork[wayPointNetworkNumber];

	}

}
