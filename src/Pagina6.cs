/*
 * Runs the police page. While Global's targetDetected string is empty, it hides all panels and
 * bubbles and rewinds the background's rotation effect. While the string is set, it keeps the
 * background and the first two panels shown and advances a four-step sequence on each Fire1
 * release over an object tagged GrupoObjAnim1. Each step adds panels and grows new bubbles in from
 * scale 0 with efecto_bubble_escalar. Losing the target resets indiceAnimacion to 1, so the page
 * replays from the start.
 */
using UnityEngine;

public class Pagina6 : MonoBehaviour {

	
	public Camera camarain;  
	string target;
	public GameObject fondoPlano;	

	public GameObject policiasLetrero1;	
	public GameObject policiasLetrero2;	
	public GameObject policiasLetrero3;	
	public GameObject policiasLetrero4;
	public GameObject policiasVineta1;	
	public GameObject policiasVineta2;	
	public GameObject policiasVineta3;	
	public GameObject policiasVineta4;
	public GameObject policiasVineta5;
	public GameObject policiasVineta6;	

	efecto_bubble_escalar bubbleEscalarObjeto;
	public GameObject InstrMano1;
	public GameObject InstrMano2;
	/// <summary>
	/// Step number for the next tap, 1 to 4. After step 4 it becomes 5; the next tap lands in
	/// default, and from then on it stays at 101 until inicializar runs.
	/// </summary>
	int indiceAnimacion=1;
	efecto_bubble_rotacion bubbleRotacionObjeto;


	//reproduce instruciones
	public AudioClip audio1;
	public AudioClip audio2;

	// Use this for initialization
	void Start () {
		
		inicializar();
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
			policiasVineta1.SetActive(true);
			policiasVineta2.SetActive(true);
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
						policiasLetrero1.SetActive(true); 
						policiasLetrero2.SetActive(true); 
						InstrMano1.SetActive(false);

						bubbleEscalarObjeto= policiasLetrero1.GetComponent<efecto_bubble_escalar>();//PRIMERO INICIALIZA COMPLETAMENTE EL OBJETO Y DESPUES LLAMA LA FUNCION PUBLICA
						// Both bubbles of step 1 restart together, so they grow in the same
						// frames.
						bubbleEscalarObjeto.inicializar();
						bubbleEscalarObjeto= policiasLetrero2.GetComponent<efecto_bubble_escalar>();//PRIMERO INICIALIZA COMPLETAMENTE EL OBJETO Y DESPUES LLAMA LA FUNCION PUBLICA
						bubbleEscalarObjeto.inicializar();

						break;
					case 2:
						policiasLetrero1.SetActive(false); 
						policiasVineta3.SetActive(true); 
						policiasVineta4.SetActive(true); 
						policiasLetrero3.SetActive(true); 
						if(Global.Instance().sonidoActivo){
							audio.PlayOneShot(audio2, 0.7f);
						}

						bubbleEscalarObjeto= policiasLetrero3.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						
						break;
					case 3:
						// Step 3 only hides the third bubble and shows the last two panels, so no
						// bubble grows on this tap.
						policiasLetrero3.SetActive(false); 
						policiasVineta5.SetActive(true); 
						policiasVineta6.SetActive(true);

						break;
					case 4:
						// policiasLetrero2 is never hidden by a step, so it stays up beside this
						// bubble until inicializar runs.
						policiasLetrero4.SetActive(true); 


						if(Global.Instance().instruccionesActivas){
							InstrMano2.SetActive(true);
						}
						

						bubbleEscalarObjeto= policiasLetrero4.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						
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
		policiasLetrero1.SetActive(false);	
		policiasLetrero2.SetActive(false);	
		policiasLetrero3.SetActive(false);	
		policiasLetrero4.SetActive(false);	
		policiasVineta1.SetActive(false);	
		policiasVineta2.SetActive(false);	
		policiasVineta3.SetActive(false);	
		policiasVineta4.SetActive(false);	
		policiasVineta5.SetActive(false);	
		policiasVineta6.SetActive(false);	

		
		InstrMano1.SetActive(false);
		InstrMano2.SetActive(false);

		// The first hand hint appears only when instruccionesActivas is set; step 1 hides it and
		// step 4 may show the second one.
		if(Global.Instance().instruccionesActivas){
			InstrMano1.SetActive(true);
		}else{
			InstrMano1.SetActive(false);
		}

		indiceAnimacion=1;
		
		
	}
	
	public void inicializar2(){

		bubbleRotacionObjeto= fondoPlano.GetComponent<efecto_bubble_rotacion>();
		// Only the background has a rotation effect to rewind here.
		bubbleRotacionObjeto.inicializar();

	}
}
