/*
 * Drives one comic page scene. While the shared targetDetected string in Global is empty, it hides
 * every plane and speech bubble and rewinds the plane rotations. While the string holds a name, it
 * shows the background planes and turns each Fire1 release on an object tagged GrupoObjAnim1 into
 * the next panel step. indiceAnimacion carries that step between frames, and inicializar puts it
 * back to 1, so losing the target and finding it again restarts the page from its first bubble.
 * Bubbles grow in through efecto_bubble_escalar and planes tip in through efecto_bubble_rotacion.
 */
using UnityEngine;

public class Pagina4 : MonoBehaviour {

	
	public Camera camarain;  
		string target;
		public GameObject fondoPlano;	
		public GameObject polvoPlano;	
		public GameObject parejaPlano;	
		public GameObject adornoPlano;
		public GameObject parejaLetrero1;	
		public GameObject parejaLetrero2;	
		public GameObject parejaLetrero3;	
		public GameObject parejaLetrero4;
		public GameObject parejaVineta1;	
	

		efecto_bubble_escalar bubbleEscalarObjeto;
		
		public GameObject InstrMano1;
		public GameObject InstrMano2;
		/// <summary>
		/// Step to show on the next tap. Values 1 to 3 run the bubble sequence; anything past that
		/// lands in the default branch and sticks at 101 until inicializar resets it.
		/// </summary>
		int indiceAnimacion=1;
		efecto_bubble_rotacion bubbleRotacionObjeto;


		public AudioClip audio1;
		public AudioClip audio2;

		// Use this for initialization
		void Start () {
			
			inicializar();
		}
		
		// Update is called once per frame
		void Update () {


			// Read every frame, so the page reacts in the same frame the target is lost or found.
			target = Global.Instance().targetDetected;
			if(target==string.Empty || target==null){
					// Both run on every frame without a target, which keeps the scene hidden and
					// holds each plane's rotation effect at its start angle, ready to replay when
					// the target returns.
					inicializar();	
					inicializar2();	
			}

			if(target!=string.Empty && target!=null){
				fondoPlano.SetActive(true);	
				polvoPlano.SetActive(true);	
				parejaPlano.SetActive(true);
				adornoPlano.SetActive(true);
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
							// audio1 plays only when the source is silent, so quick taps don't
							// stack it; audio2 in step 1 below plays even over it.
							if(Global.Instance().sonidoActivo && !audio.isPlaying){
								audio.PlayOneShot(audio1, 0.7f);
							}


							switch(indiceAnimacion){
							case 1:
								parejaLetrero1.SetActive(true);
								InstrMano1.SetActive(false);

								if(Global.Instance().sonidoActivo){
									audio.PlayOneShot(audio2, 0.7f);
								}

								bubbleEscalarObjeto= parejaLetrero1.GetComponent<efecto_bubble_escalar>();//PRIMERO INICIALIZA COMPLETAMENTE EL OBJETO Y DESPUES LLAMA LA FUNCION PUBLICA
								// Called after SetActive(true) so the bubble restarts from scale 0
								// even if it was shown before.
								bubbleEscalarObjeto.inicializar();

								break;
							case 2:
								parejaLetrero1.SetActive(false); 
								parejaLetrero2.SetActive(true); 

								bubbleEscalarObjeto= parejaLetrero2.GetComponent<efecto_bubble_escalar>();
								bubbleEscalarObjeto.inicializar();

								break;
							case 3:
								parejaLetrero2.SetActive(false); 
								parejaLetrero3.SetActive(true); 
								parejaLetrero4.SetActive(true);
								parejaVineta1.SetActive(true);

								if(Global.Instance().instruccionesActivas){
									InstrMano2.SetActive(true);
								}

								bubbleEscalarObjeto= parejaLetrero3.GetComponent<efecto_bubble_escalar>();
								bubbleEscalarObjeto.inicializar();
								
								break;
								
							// Example: after step 3 the index is 4; the next tap sets 100 and the
							// increment makes it 101, so every later tap plays audio1 and changes
							// nothing.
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
		    parejaPlano.SetActive(false);	
		    adornoPlano.SetActive(false);	
		    parejaLetrero1.SetActive(false);	
		    parejaLetrero2.SetActive(false);	
		    parejaLetrero3.SetActive(false);	
		    parejaLetrero4.SetActive(false);	
		    parejaVineta1.SetActive(false);	
		    
			InstrMano1.SetActive(false);
			InstrMano2.SetActive(false);

			if(Global.Instance().instruccionesActivas){
				InstrMano1.SetActive(true);
			}else{
				InstrMano1.SetActive(false);
			}

			indiceAnimacion=1;


		}

		public void inicializar2(){

			bubbleRotacionObjeto= fondoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= polvoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= parejaPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
			bubbleRotacionObjeto= adornoPlano.GetComponent<efecto_bubble_rotacion>();
			bubbleRotacionObjeto.inicializar();
		}



}
