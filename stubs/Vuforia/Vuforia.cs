/*
 * Stand-in for Vuforia, the camera tracker, which needs a camera and is not on these machines:
 * its behaviours as src/ names them, in the global namespace.
 */
using UnityEngine;

public class CloudRecoAbstractBehaviour : MonoBehaviour {
}

public class CylinderTargetAbstractBehaviour : MonoBehaviour {
}
