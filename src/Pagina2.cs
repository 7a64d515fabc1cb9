/*
 * Runs the second comic page in the same pattern as the first. While Global.targetDetected is null
 * or empty, the page stays hidden and is reset every frame. Once that value is set, it shows the
 * background and couple planes and advances a five-step sequence of signs and panels on each tap
 * of a collider tagged "GrupoObjAnim1".
 */
using UnityEngine;

public class Pagina2 : MonoBehaviour {

	public Camera camarain;
	public GameObject fondoPlano;
	public GameObject parejaPlano;
	public GameObject parejaLetrero1;
	public GameObject parejaLetrero2;
	public GameObject parejaLetrero3;
	public GameObject parejaLetrero4;
	public GameObject parejaLetrero5;
	public GameObject parejaVineta1;
	public GameObject parejaVineta2;
	public GameObject parejaVineta3;
	public GameObject InstrMano1;
	public GameObject InstrMano2;
	public AudioClip audio1;
	public AudioClip audio2;
	
	private string target;
	/// <summary>
	/// Step to show on the next tap, 1 to 5 in normal use; inicializar resets it.
	/// </summary>
	private int indiceAnimacion = 1;

	private efecto_bubble_escalar bubbleEscalarObjeto;
	private efecto_bubble_rotacion bubbleRotacionObjeto;

	// Use this for initialization
	void Start () {
		inicializar();
	}
	
	// Update is called once per frame
	void Update () {
		target = Global.Instance().targetDetected;
		
		// Runs every frame without a target, so losing the target midway restarts the sequence
		// from step 1.
		if(target == string.Empty || target == null){
			inicializar();
			inicializar2();
		}
		
		if(target != string.Empty && target != null){
			fondoPlano.SetActive(true);
			parejaPlano.SetActive(true);
	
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
						audio.PlayOneShot(audio1, 0.7F);
					}

					// Each case hides the previous sign, and the previous panel from step 4 on,
					// before showing the next, so the cases depend on running in order. Trace:
					// after taps 1 to 3, parejaLetrero3 and parejaVineta1 are showing; tap 4 swaps
					// them for parejaLetrero4 and parejaVineta2.
					switch(indiceAnimacion){
						case 1:
							parejaLetrero1.SetActive(true);
							InstrMano1.SetActive(false);
						
							// audio2 plays even over the tap sound above.
							if(Global.Instance().sonidoActivo){	
								audio.PlayOneShot(audio2, 0.7F);
							}

							bubbleEscalarObjeto = parejaLetrero1.GetComponent<efecto_bubble_escalar>();
							bubbleEscalarObjeto.inicializar();
							break;
						case 2:
							parejaLetrero1.SetActive(false);
							parejaLetrero2.SetActive(true);

							bubbleEscalarObjeto = parejaLetrero2.GetComponent<efecto_bubble_escalar>();
							bubbleEscalarObjeto.inicializar();
							break;
						case 3:
							parejaLetrero2.SetActive(false);
							parejaVineta1.SetActive(true);
							parejaLetrero3.SetActive(true);
							
							bubbleEscalarObjeto = parejaLetrero3.GetComponent<efecto_bubble_escalar>();
							bubbleEscalarObjeto.inicializar();
							break;
						case 4:
							parejaLetrero3.SetActive(false);
							parejaVineta1.SetActive(false);
							parejaLetrero4.SetActive(true);
							parejaVineta2.SetActive(true);
							
							bubbleEscalarObjeto = parejaLetrero4.GetComponent<efecto_bubble_escalar>();
							bubbleEscalarObjeto.inicializar();
							break;
						case 5:
							parejaLetrero4.SetActive(false);
							parejaVineta2.SetActive(false);
							parejaLetrero5.SetActive(true);
							parejaVineta3.SetActive(true);

							// The final step leaves parejaLetrero5 and parejaVineta3 on screen and
							// shows the second hand hint only when instructions are on.
							if(Global.Instance().instruccionesActivas){
								InstrMano2.SetActive(true);
							}
							
							bubbleEscalarObjeto = parejaLetrero5.GetComponent<efecto_bubble_escalar>();
							bubbleEscalarObjeto.inicializar();
							break;
						// After step 5 the counter is 6. Here it becomes 100 and then 101, so
						// later taps only play the tap sound.
						default:
							indiceAnimacion = 100;
							break;
					}
					indiceAnimacion++;
				}
			}
		}
	}

	/// <summary>
	/// Hides every object and resets to step 1; the first hand hint follows the Global instructions
	/// flag.
	/// </summary>
	public void inicializar(){
		fondoPlano.SetActive(false);
		parejaPlano.SetActive(false);
		parejaLetrero1.SetActive(false);
		parejaLetrero2.SetActive(false);
		parejaLetrero3.SetActive(false);
		parejaLetrero4.SetActive(false);
		parejaLetrero5.SetActive(false);
		parejaVineta1.SetActive(false);
		parejaVineta2.SetActive(false);
		parejaVineta3.SetActive(false);
		InstrMano2.SetActive(false);

		if(Global.Instance().instruccionesActivas){
			InstrMano1.SetActive(true);
		}else{
			InstrMano1.SetActive(false);
		}
		indiceAnimacion = 1;
	}

	/// <summary>
	/// Restarts the efecto_bubble_rotacion components on both base planes, and each plane must have
	/// one.
	/// </summary>
	public void inicializar2(){
		bubbleRotacionObjeto = fondoPlano.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();
		
		bubbleRotacionObjeto = parejaPlano.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();
	}
}
