/*
 * Adds nothing; all behaviour comes from CylinderTargetAbstractBehaviour.
 */
using UnityEngine;

public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
}
