/*
 * Handles the instructions screen. On a released Fire1 tap it raycasts from the camera and plays
 * the click sound if sound is on. A hit on the object named like btnOK loads the comic scene.
 */
using UnityEngine;

public class MenuInstrucciones : MonoBehaviour {

	public Camera camarain;
	public GameObject btnOK;

	public AudioClip audio1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonUp("Fire1")){
			Ray ray = camarain.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 10000.0F)){
				Debug.DrawLine(ray.origin, hit.point);
				
				if(hit.collider.tag == "Botones"){
					if(Global.Instance().sonidoActivo && !audio.isPlaying){	
						audio.PlayOneShot(audio1, 0.7F);
					}
					
					if(hit.transform.gameObject.name == btnOK.gameObject.name){
						Application.LoadLevel ("3.Comic");
					}
				}	
			}
		}
	}
}
