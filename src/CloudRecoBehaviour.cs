/*
 * Adds nothing; all behaviour comes from CloudRecoAbstractBehaviour.
 */
using UnityEngine;

public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
}
