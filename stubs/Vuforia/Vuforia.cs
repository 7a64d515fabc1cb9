/*
 * Stand-in for Vuforia, the camera tracker, which needs a camera and is not on these machines:
 * its behaviours as src/ names them, in the global namespace. The camera does not look: the host
 * tells it when the printed page comes into view or leaves it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudRecoAbstractBehaviour : MonoBehaviour {
	/// <summary>
	/// The camera sees the printed targets of the scene, or loses them.
	/// </summary>
	public void ReportTargets(bool seen) {
		foreach (TrackableBehaviour trackable in FindObjectsOfType(typeof(TrackableBehaviour))) {
			trackable.SetStatus(seen ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
		}
	}
}

public interface ITrackableEventHandler {
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour {
	public enum Status {
		NOT_FOUND,
		DETECTED,
		TRACKED
	}

	private Status status;
	private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	/// <summary>
	/// The target's name: that of its object.
	/// </summary>
	public string TrackableName { get { return gameObject.name; } }

	/// <summary>
	/// The handler hears the state at once, then each change of it.
	/// </summary>
	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) {
		handlers.Add(handler);
		handler.OnTrackableStateChanged(status, status);
	}

	internal void SetStatus(Status newStatus) {
		Status previous = status;
		status = newStatus;
		if (previous != newStatus) {
			foreach (ITrackableEventHandler handler in handlers) {
				handler.OnTrackableStateChanged(previous, newStatus);
			}
		}
	}
}

public class CylinderTargetAbstractBehaviour : TrackableBehaviour {
}
