/*
 * Runs the main menu. Its sound and instructions toggles are pairs of ON/OFF button objects, with
 * one of each pair visible to mirror the shared Global flags. Start sets that visibility from the
 * flags. Update handles taps on colliders tagged "Botones" by comparing the hit object's name with
 * each button's name.
 */
using UnityEngine;

public class MenuPrincipal : MonoBehaviour {

	public Camera camarain;
	public GameObject btnLeer;
	public GameObject btnSonidoON;
	public GameObject btnSonidoOFF;
	public GameObject btnInstrucON;
	public GameObject btnInstrucOFF;
	public GameObject btnLanretro;
	public GameObject btnObreVan;
	public GameObject btnSalir;

	public AudioClip audio1;

	// Use this for initialization
	void Start () {
		if(Global.Instance().sonidoActivo){
			btnSonidoON.SetActive(true);
			btnSonidoOFF.SetActive(false);
		}else{
			btnSonidoON.SetActive(false);
			btnSonidoOFF.SetActive(true);
		}

		if(Global.Instance().instruccionesActivas){
			btnInstrucON.SetActive(true);
			btnInstrucOFF.SetActive(false);
		}else{
			btnInstrucON.SetActive(false);
			btnInstrucOFF.SetActive(true);
		}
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

					// The read button goes to the instructions scene when instructions are on,
					// otherwise straight to the comic scene.
					if(hit.transform.gameObject.name == btnLeer.gameObject.name){
						if(Global.Instance().instruccionesActivas){
							Application.LoadLevel ("2.Instrucciones");
						}else{
							Application.LoadLevel ("3.Comic");
						}
					}

					// All checks run in sequence in the same frame. After this branch shows
					// btnSonidoOFF, the next check still compares against the object that was hit.
					// So a tap toggles the pair once, as long as the two buttons have different
					// names.
					if(hit.transform.gameObject.name == btnSonidoON.gameObject.name){
						btnSonidoON.SetActive(false);
						btnSonidoOFF.SetActive(true);
						Global.Instance().sonidoActivo = false;
					}
					
					if(hit.transform.gameObject.name == btnSonidoOFF.gameObject.name){
						btnSonidoOFF.SetActive(false);
						btnSonidoON.SetActive(true);
						Global.Instance().sonidoActivo = true;
					}

					if(hit.transform.gameObject.name == btnInstrucON.gameObject.name){
						btnInstrucON.SetActive(false);
						btnInstrucOFF.SetActive(true);
						Global.Instance().instruccionesActivas = false;
					}
					
					if(hit.transform.gameObject.name == btnInstrucOFF.gameObject.name){
						btnInstrucOFF.SetActive(false);
						btnInstrucON.SetActive(true);
						Global.Instance().instruccionesActivas = true;
					}

					// These two buttons open external web pages.
					if(hit.transform.gameObject.name == btnLanretro.gameObject.name){
						Application.OpenURL ("http://studio.example");
					}
					
					if(hit.transform.gameObject.name == btnObreVan.gameObject.name){
						Application.OpenURL ("http://partner.example");
					}
					
					if(hit.transform.gameObject.name == btnSalir.gameObject.name){
						Application.Quit();
					}
				}
			}
		}
	}
}
