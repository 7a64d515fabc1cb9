using UnityEngine;

/// <summary>
/// Sits on the printed page's target beside its Vuforia trackable and keeps
/// Global.targetDetected on the target's name while the camera sees it, and empty once it is lost,
/// so the pages show and hide their scenes.
/// </summary>
public class DetectorTarget : MonoBehaviour, ITrackableEventHandler {

	private TrackableBehaviour trackable;

	// Use this for initialization
	void Start () {
		trackable = GetComponent<TrackableBehaviour>();
		trackable.RegisterTrackableEventHandler(this);
	}

	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus){
		if(newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED){
			Global.Instance().targetDetected = trackable.TrackableName;
		}else{
			Global.Instance().targetDetected = string.Empty;
		}
	}
}
