/*
 * Runs a one-bubble comic page. While Global's targetDetected string is empty, everything is
 * hidden and the plane rotations are rewound. While it is set, the planes, the panel and its
 * single bubble are shown together on every frame. Taps on an object tagged GrupoObjAnim1 only
 * step through the hint sequence, which has one real step, and no bubble is grown in with
 * efecto_bubble_escalar here.
 */
using UnityEngine;

public class Pagina5 : MonoBehaviour {
	
	
	public Camera camarain;  
		string target;
		public GameObject fondoPlano;	
		public GameObject polvoPlano;	
		public GameObject robotPlano;	
		public GameObject adornoPlano;	
		public GameObject parejaLetrero1;	
		public GameObject parejaVineta1;	
		
		
		efecto_bubble_escalar bubbleEscalarObjeto;
		
		public GameObject InstrMano1;
		public GameObject InstrMano2;
		/// <summary>
		/// Only value 1 does anything: the first tap shows the second hand hint, and later taps go
		/// to the default branch and leave the index at 101.
		/// </summary>
		int indiceAnimacion=1;
		efecto_bubble_rotacion bubbleRotacionObjeto;
		
		
		public AudioClip audio1;
		public AudioClip audio2;

		// Use this for initialization
		void Start () {
			
			inicializar();	
			if(Global.Instance().sonidoActivo){
				// Plays audio2 once at start when sound is on; inicializar2 plays it again on
				// each frame it runs while sound is on and the source is silent.
				audio.PlayOneShot(audio2, 0.7f);
			}
		}
		
		// Update is called once per frame
		void Update () {
			
			
			target = Global.Instance().targetDetected;
			if(target==string.Empty || target==null){
				inicializar();	
				inicializar2();	
			}
			
			if(target!=string.Empty && target!=null){
				fondoPlano.SetActive(true);	
				polvoPlano.SetActive(true);	
				robotPlano.SetActive(true);
				adornoPlano.SetActive(true);

				parejaVineta1.SetActive(true);
				// Set active every frame while the target is seen, so hiding them elsewhere lasts
				// only until the next frame.
				parejaLetrero1.SetActive(true);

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
							audio.PlayOneShot(audio2, 0.7f);
						}
						
						
						switch(indiceAnimacion){
						case 1:
							if(Global.Instance().instruccionesActivas){
								InstrMano2.SetActive(true);
							}

							break;
							
						default :
							indiceAnimacion=100;
							
							break;
						}
						
						indiceAnimacion++;
						
						
						
					}			
					
				}//protege al sistema de fallar cuando se esta en area sin click
				
			}
			
			
			
			
			
		}
		
		
		public void inicializar(){
			
			fondoPlano.SetActive(false);	
			polvoPlano.SetActive(false);	
			robotPlano.SetActive(false);	
			adornoPlano.SetActive(false);	
			// No hand hint is turned on here, so InstrMano1 stays hidden on this page.
			parejaLetrero1.SetActive(false);	
		
			parejaVineta1.SetActive(false);	
			
			InstrMano1.SetActive(false);
			InstrMano2.SetActive(false);
			

			indiceAnimacion=1;
			
			
		}
		
		public void inicializar2(){
			if(Global.Instance().sonidoActivo && !audio.isPlaying){
				audio.PlayOneShot(audio2, 0.7f);
			}
			bubbleRotacionObjeto= fondoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= polvoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= robotPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= adornoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
		}
		
		
		
}
