/*
 * Runs the first comic page as a tap-driven sequence of TV scenes shown over a wall, a table and a
 * TV. Every frame it reads Global.targetDetected. While that value is null or empty, everything is
 * hidden and the step counter is reset. Once it holds a value, the base objects appear and taps on
 * colliders tagged "GrupoObjAnim1" advance the sequence. Each step hides what the previous step
 * showed, shows the next pictures and signs, and restarts their efecto_bubble_escalar.
 * AdministradorPaginas calls inicializar and inicializar2 when it returns to this page.
 */
using UnityEngine;

public class Pagina1 : MonoBehaviour {
	
    public Camera camarain;
	public GameObject pared;
	public GameObject mesa;
	public GameObject TV;
	public GameObject TVBrilloPiso1;
	public GameObject TVBrilloPiso2;
	public GameObject TVBrilloPiso3;
	public GameObject TVPresentacion;
	public GameObject TVReportera;
	public GameObject TVMonserrate;
	public GameObject TVHombreMagma;
	public GameObject TVZanguijuelas;
	public GameObject TVFritanguera;
	public GameObject TVLetrero1;
	public GameObject TVLetrero2;
	public GameObject TVLetrero3;
	public GameObject TVLetrero4;
	public GameObject TVLetrero5;
	public GameObject TVLetrero6;
	public GameObject TVLetrero7;
	public GameObject TVLetrero8;
	public GameObject TVLetrero9;
	public GameObject TVLetrero10;
	public GameObject TVAdorno;
	public GameObject InstrMano1;
	public GameObject InstrMano2;
	public AudioClip tvRuido;
	public AudioClip audio1;

	private string target;
	/// <summary>
	/// One-based index of the next step to show; inicializar resets it to 1, and each handled tap
	/// raises it by one.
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

		// With no target this runs every frame, so the page keeps returning to step 1 and the base
		// objects keep having their rotation effect restarted until a target appears.
		if(target == string.Empty || target == null){
			inicializar();
			inicializar2();
		}

		// This is the complement of the check above, so in any frame either the reset runs or the
		// tap handling runs, never both.
		if(target != string.Empty && target != null){
			pared.SetActive(true);
			mesa.SetActive(true);
			TV.SetActive(true);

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
				
				// Any collider with this tag advances the sequence, whichever object in the group
				// was hit.
				if(hit.collider.tag == "GrupoObjAnim1"){
					if(Global.Instance().sonidoActivo && !audio.isPlaying){	
						audio.PlayOneShot(audio1, 0.7F);
					}

					// Each of steps 1 to 11 builds on what the previous step left visible, so
					// reordering or skipping a case leaves the wrong objects on screen. Example:
					// step 2 hides TVPresentacion, TVLetrero1 and TVBrilloPiso1, which step 1
					// showed.
					switch(indiceAnimacion){
					case 1:
						// Plays even over the tap sound above.
						if(Global.Instance().sonidoActivo){	
							audio.PlayOneShot(tvRuido, 0.7F);
						}

						TVPresentacion.SetActive(true);
						TVLetrero1.SetActive(true);
						TVBrilloPiso1.SetActive(true);
						InstrMano1.SetActive(false);

						// GetComponent returns null if the object has no efecto_bubble_escalar, so
						// each object named in these steps must carry one before inicializar is
						// called on it.
						bubbleEscalarObjeto = TVPresentacion.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();

						bubbleEscalarObjeto = TVLetrero1.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();						
						break;
					case 2:
						TVBrilloPiso1.SetActive(false);
						TVPresentacion.SetActive(false);
						TVLetrero1.SetActive(false);
						TVBrilloPiso2.SetActive(true);
						TVReportera.SetActive(true);
						TVLetrero2.SetActive(true);		

						bubbleEscalarObjeto = TVReportera.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						
						bubbleEscalarObjeto = TVLetrero2.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 3:
						TVLetrero2.SetActive(false);
						TVLetrero3.SetActive(true);
						
						bubbleEscalarObjeto = TVLetrero3.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 4:
						TVBrilloPiso2.SetActive(false);
						TVReportera.SetActive(false);
						TVLetrero3.SetActive(false);
						
						TVMonserrate.SetActive(true);
						TVHombreMagma.SetActive(true);
						TVLetrero4.SetActive(true);
						TVBrilloPiso3.SetActive(true);   
						TVAdorno.SetActive(true);

						bubbleEscalarObjeto = TVLetrero4.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 5:
						TVLetrero4.SetActive(false);
						TVBrilloPiso3.SetActive(false);
						
						TVLetrero5.SetActive(true);
						TVBrilloPiso1.SetActive(true);

						bubbleEscalarObjeto = TVLetrero5.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 6:
						TVHombreMagma.SetActive(false);
						TVMonserrate.SetActive(false);
						TVLetrero5.SetActive(false);
						TVBrilloPiso1.SetActive(false);
						
						TVBrilloPiso2.SetActive(true);
						TVZanguijuelas.SetActive(true);
						TVLetrero6.SetActive(true);

						bubbleEscalarObjeto = TVLetrero6.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 7:
						TVBrilloPiso2.SetActive(false);
						TVZanguijuelas.SetActive(false);
						TVLetrero6.SetActive(false);
						
						TVBrilloPiso1.SetActive(true);
						TVFritanguera.SetActive(true);
						TVLetrero7.SetActive(true);
						
						bubbleEscalarObjeto = TVLetrero7.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 8:
						TVLetrero7.SetActive(false);
						TVLetrero8.SetActive(true);
						
						bubbleEscalarObjeto = TVLetrero8.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 9:
						TVLetrero8.SetActive(false);
						TVFritanguera.SetActive(false);
						TVAdorno.SetActive(false);  
						TVBrilloPiso1.SetActive(false);
						
						TVReportera.SetActive(true);
						TVLetrero9.SetActive(true);   
						TVBrilloPiso2.SetActive(true);
						
						bubbleEscalarObjeto = TVReportera.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						
						bubbleEscalarObjeto = TVLetrero9.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 10:
						TVLetrero9.SetActive(false);
						TVLetrero10.SetActive(true);   
						
						bubbleEscalarObjeto = TVLetrero10.GetComponent<efecto_bubble_escalar>();
						bubbleEscalarObjeto.inicializar();
						break;
					case 11:
						TVReportera.SetActive(false);
						TVLetrero10.SetActive(false);						
						TVBrilloPiso2.SetActive(false);
						
						// After the last step the second hand hint appears only when instructions
						// are on.
						if(Global.Instance().instruccionesActivas){
							InstrMano2.SetActive(true);
						}
						break;
					// After step 11 the counter is 12, which lands here. Setting it to 100 and the
					// increment below make it 101, so every later tap falls here again until
					// inicializar resets the sequence.
					default:
						TVBrilloPiso3.SetActive(false);
						indiceAnimacion = 100;
						break;
					}
					indiceAnimacion++;
				}			
			}
		}
	}

	/// <summary>
	/// Hides the base objects and every step object, sets the first hand hint from the instructions
	/// flag and resets the counter. The rotation effects are left to inicializar2.
	/// </summary>
	public void inicializar(){
		pared.SetActive(false);
		mesa.SetActive(false);
		TV.SetActive(false);
		TVBrilloPiso1.SetActive(false);
		TVBrilloPiso2.SetActive(false);
		TVBrilloPiso3.SetActive(false);
		TVPresentacion.SetActive(false);
		TVReportera.SetActive(false);
		TVMonserrate.SetActive(false);
		TVHombreMagma.SetActive(false);
		TVZanguijuelas.SetActive(false);
		TVFritanguera.SetActive(false);
		TVLetrero1.SetActive(false);
		TVLetrero2.SetActive(false);
		TVLetrero3.SetActive(false);
		TVLetrero4.SetActive(false);
		TVLetrero5.SetActive(false);
		TVLetrero6.SetActive(false);
		TVLetrero7.SetActive(false);
		TVLetrero8.SetActive(false);
		TVLetrero9.SetActive(false);
		TVLetrero10.SetActive(false);
		TVAdorno.SetActive(false);
		
		InstrMano2.SetActive(false);

		if(Global.Instance().instruccionesActivas){
			InstrMano1.SetActive(true);
		}else{
			InstrMano1.SetActive(false);
		}

		indiceAnimacion = 1;
	}

	/// <summary>
	/// Requires an efecto_bubble_rotacion component on pared, mesa and TV.
	/// </summary>
	public void inicializar2(){
		bubbleRotacionObjeto = pared.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();

		bubbleRotacionObjeto = mesa.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();

		bubbleRotacionObjeto = TV.GetComponent<efecto_bubble_rotacion>();
		bubbleRotacionObjeto.inicializar();
	}
}
