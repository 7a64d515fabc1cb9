/*
 * Shows the third comic page: a floor and an explosion pivot that appear only while
 * Global.targetDetected is non-empty. The second hand hint stays visible in both states. There is
 * no step sequence: taps on colliders tagged "GrupoObjAnim1" only play audio2, and Start plays it
 * once as well.
 */
using UnityEngine;

public class Pagina3 : MonoBehaviour {
	
	public Camera camarain;
	public GameObject piso;
	public GameObject explosionPivote;
	public GameObject InstrMano2;
	public AudioClip audio1;
	public AudioClip audio2;
	
	private string target;
	private efecto_bubble_rotacion bubbleRotacionObjeto;

	// Use this for initialization
	void Start () {
		inicializar();

		// Start calls only inicializar, so the rotation effect is first restarted either by the
		// reset in Update or by inicializar2 from AdministradorPaginas.
		if(Global.Instance().sonidoActivo && !audio.isPlaying){	
			audio.PlayOneShot(audio2, 0.7F);
		}
	}
	
	// Update is called once per frame
	void Update () {
		target = Global.Instance().targetDetected;
		
		if(target == string.Empty || target == null){
			inicializar();
			inicializar2();
		}
		
		if(target != string.Empty && target != null){
			explosionPivote.SetActive(true);
			piso.SetActive(true);
			InstrMano2.SetActive(true);

			validaEjecucionBotonPresionado();
		}
		
		if (!this.gameObject.activeInHierarchy){
			inicializar();
			Debug.Log("prueba this.gameObject.activeInHierarchy");
		}
	}
	
	private void validaEjecucionBotonPresionado(){
		if (Input.GetButtonUp("Fire1")){
			Ray ray = camarain.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 10000.0F)){
				Debug.DrawLine(ray.origin, hit.point);
				
				if(hit.collider.tag == "GrupoObjAnim1"){
					if(Global.Instance().sonidoActivo && !audio.isPlaying){	
						audio.PlayOneShot(audio2, 0.7F);
					}	
				}			
			}
		}
	}
	
	public void inicializar(){
		explosionPivote.SetActive(false);
		piso.SetActive(false);
		InstrMano2.SetActive(true);
	}

	/// <summary>
	/// Needs an efecto_bubble_rotacion component on explosionPivote.
	/// </summary>
	public void inicializar2(){
		bubbleRotacionObjeto = explosionPivote.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();
	}
	
}
