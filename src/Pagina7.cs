/*
 * Runs the last page with the same target-driven show, hide and tap sequence as the other pages.
 * It also starts Unity Ads and shows an ad as soon as the object wakes, and again whenever either
 * continue button is tapped. The tap sequence has two steps: it grows the first robot bubble, then
 * the other two together. Buttons are matched by object name, so any hit object that shares a
 * button's name opens an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Pagina7 : MonoBehaviour {

	public Camera camarain;  
	string target;
	public GameObject fondoPiso;	
	public GameObject fondoPivote;	

	public GameObject robotLetrero1;	
	public GameObject robotLetrero2;	
	public GameObject robotLetrero3;	


	efecto_bubble_escalar bubbleEscalarObjeto;
	public GameObject InstrMano1;
	int indiceAnimacion=1;
	efecto_bubble_rotacion bubbleRotacionObjeto;
	public GameObject btnContinuara_1;
	public GameObject btnContinuara_2;
	

	//reproduce instruciones
	public AudioClip audio1;
	public AudioClip audio2;


	// Use this for initialization
	void Start () {
		
		inicializar();
	}

	void Awake(){//inicializacion de la libreria, interna del movil
			
			// Awake runs before Start, so the library is set up before the first tap can call
			// Show. On unsupported platforms initialisation is skipped and only logged, but the
			// Show call below still runs.
			if (Advertisement.isSupported){
				Advertisement.allowPrecache = true;
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			}else{
				Debug.Log ("Platform not supported");
			}
		
			ShowOptions optAdmob = new ShowOptions();
			optAdmob.pause = true;//pausa a unity mientras muestra el anuncio
			// The ad result is only logged; nothing on the page waits for it.
			optAdmob.resultCallback = result => {
				Debug.Log(result.ToString());
			};
			
			
			Advertisement.Show(null, optAdmob);
		
	}	

	void Update () {
		
		
		target = Global.Instance().targetDetected;
		if(target==string.Empty || target==null){
			inicializar();	
			inicializar2();
		}
		
		if(target!=string.Empty && target!=null){
			fondoPivote.SetActive(true);
			fondoPiso.SetActive(true);
			validaEjecucionBotonPresionado();
			
		}
		
		if(!this.gameObject.activeInHierarchy)
		{
			
			inicializar();
			Debug.Log("prueba this.gameObject.activeInHierarchy");
		}
		
	}
	
	
	
	
	void validaEjecucionBotonPresionado(){
		//para que tenga que hacer click izquierdo
		// releva el boton Fire1 de control is />
		if (Input.GetButtonUp("Fire1")){
			// genera un ray de la camara a la posicion del mouse
			
			Ray ray = camarain.ScreenPointToRay(Input.mousePosition);  
			//determina el objeto que colisiono
			RaycastHit hit;  
			//metodo que retorna si se colisiono un objeto
			if (Physics.Raycast (ray, out hit, 10000)){  
				//redirecciona el ray al objeto
				Debug.DrawLine(ray.origin, hit.point);  
				// for debugging, draws a line between the source of raycast and hit object
				//protege al sistema de fallar cuando se esta en area sin click

				if(hit.collider.tag=="GrupoObjAnim1"){	
					if(Global.Instance().sonidoActivo && !audio.isPlaying){
						audio.PlayOneShot(audio1, 0.7f);
					}
					
					switch(indiceAnimacion){
					case 1:
						InstrMano1.SetActive(false);
						robotLetrero1.SetActive(true);
						
						if(Global.Instance().sonidoActivo){
							audio.PlayOneShot(audio2, 0.7f);
						}
						
						bubbleEscalarObjeto= robotLetrero1.GetComponent<efecto_bubble_escalar>();//PRIMERO INICIALIZA COMPLETAMENTE EL OBJETO Y DESPUES LLAMA LA FUNCION PUBLICA
						bubbleEscalarObjeto.inicializar();
						
						break;
					case 2:
						// Step 2 leaves robotLetrero1 up, so all three bubbles end visible.
						robotLetrero2.SetActive(true);
						robotLetrero3.SetActive(true);

						bubbleEscalarObjeto= robotLetrero2.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						bubbleEscalarObjeto= robotLetrero3.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();

						break;

					default :
						indiceAnimacion=100;
						
						break;
					}
					
					indiceAnimacion++;
					
					
					
				}		
				//botones links
				if(hit.transform.gameObject.name == btnContinuara_1.gameObject.name || hit.transform.gameObject.name== btnContinuara_2.gameObject.name)
				{
					ShowOptions optAdmob = new ShowOptions();
					optAdmob.pause = true;//pausa a unity mientras muestra el anuncio
					
					optAdmob.resultCallback = result => {
						Debug.Log(result.ToString());
					};
					
					Advertisement.Show(null, optAdmob);
				}

			}//protege al sistema de fallar cuando se esta en area sin click
			
		}
		
		
		
		
		
	}
	
	
	public void inicializar(){
		
		fondoPiso.SetActive(false);	
		fondoPivote.SetActive(false);

		robotLetrero1.SetActive(false);	
		robotLetrero2.SetActive(false);	
		robotLetrero3.SetActive(false);	


		InstrMano1.SetActive(false);
		if(Global.Instance().instruccionesActivas){
			InstrMano1.SetActive(true);
		}else{
			InstrMano1.SetActive(false);
		}
		indiceAnimacion=1;
		
		
	}
	
	public void inicializar2(){

		// Only the pivot turns; the floor plane has no rotation effect rewound here.
		bubbleRotacionObjeto= fondoPivote.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();

	}
}
