/*
 * Steps a reader through up to seven page objects with Previous and Next buttons in the 3D scene.
 * paginaActual holds the one-based index of the page being shown. Each frame the code first sets
 * which arrow buttons are visible. Then, on a released Fire1 press, it raycasts from the camera
 * and reacts only to colliders tagged "Botones". A page change hides the outgoing object, shows
 * the incoming one and calls inicializar then inicializar2 on that page's component, so the
 * incoming page starts again from its first step.
 */
using UnityEngine;

public class AdministradorPaginas : MonoBehaviour {

	public Camera camarain;
	public GameObject botonAnterior;
	public GameObject botonSiguiente;
	/// <summary>
	/// Index of the last page; the Next button is hidden when paginaActual equals it. The switch
	/// below has transitions for pages 1 to 7 only.
	/// </summary>
	public int numeroPaginas;

	public GameObject pagina1GameObject;
	public GameObject pagina2GameObject;
	public GameObject pagina3GameObject;
	public GameObject pagina4GameObject;
	public GameObject pagina5GameObject;
	public GameObject pagina6GameObject;
	public GameObject pagina7GameObject;


	public AudioClip audio1;

	/// <summary>
	/// Starts at 1 to match Start activating pagina1GameObject; only the switch below changes it,
	/// by one per tap.
	/// </summary>
	private int paginaActual = 1;

	// Use this for initialization
	void Start () {
		pagina1GameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		validaEjecucionBotonPresionado();
	}

	private void validaEjecucionBotonPresionado(){
		// Visibility is recomputed every frame from paginaActual, so the arrows follow a page
		// change on the next frame. Example with numeroPaginas 7: page 1 hides Previous, page 7
		// hides Next, and pages 2 to 6 show both.
		if (paginaActual == 1) {
			botonAnterior.SetActive(false);
		} else {
			botonAnterior.SetActive(true);
		}
		
		if (paginaActual == numeroPaginas) {
			botonSiguiente.SetActive(false);
		} else {
			botonSiguiente.SetActive(true);
		}

		// GetButtonUp is true only in the frame the button is released, so one tap causes at most
		// one page change.
		if (Input.GetButtonUp("Fire1")){
			Ray ray = camarain.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The ray takes the first collider within 10000 units, so another collider in front of
			// a button receives the tap instead.
			if(Physics.Raycast(ray, out hit, 10000.0F)){
				Debug.DrawLine(ray.origin, hit.point);

				if(hit.collider.tag == "Botones"){
					// The click is skipped while the AudioSource is already playing, so rapid taps
					// don't stack clips.
					if(Global.Instance().sonidoActivo && !audio.isPlaying){	
						audio.PlayOneShot(audio1, 0.7F);
					}

					// Buttons are told apart by GameObject name, and one case runs per tap.
					// Example: on page 3, tapping "BotonSiguiente" sets paginaActual to 4, hides
					// page 3, shows page 4 and resets its Pagina4.
					switch(paginaActual){
					
						case 1:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina1GameObject.SetActive(false);
								pagina2GameObject.SetActive(true);
								Pagina2 pagina2 = pagina2GameObject.GetComponent<Pagina2>();
								pagina2.inicializar();
								pagina2.inicializar2();
							}
							break;
							
						case 2:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina2GameObject.SetActive(false);
								pagina1GameObject.SetActive(true);
								Pagina1 pagina1 = pagina1GameObject.GetComponent<Pagina1>();
								pagina1.inicializar();
								pagina1.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina2GameObject.SetActive(false);
								pagina3GameObject.SetActive(true);
								Pagina3 pagina3 = pagina3GameObject.GetComponent<Pagina3>();
								pagina3.inicializar();
								pagina3.inicializar2();
							}
							break;
							
						case 3:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina3GameObject.SetActive(false);
								pagina2GameObject.SetActive(true);
								Pagina2 pagina2 = pagina2GameObject.GetComponent<Pagina2>();
								pagina2.inicializar();
								pagina2.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina3GameObject.SetActive(false);
								pagina4GameObject.SetActive(true);
								Pagina4 pagina4 = pagina4GameObject.GetComponent<Pagina4>();
								pagina4.inicializar();
								pagina4.inicializar2();
							}
							break;
							
						case 4:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina4GameObject.SetActive(false);
								pagina3GameObject.SetActive(true);
								Pagina3 pagina3 = pagina3GameObject.GetComponent<Pagina3>();
								pagina3.inicializar();
								pagina3.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina4GameObject.SetActive(false);
								pagina5GameObject.SetActive(true);
								Pagina5 pagina5 = pagina5GameObject.GetComponent<Pagina5>();
								pagina5.inicializar();
								pagina5.inicializar2();
							}
							break;
							
						case 5:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina5GameObject.SetActive(false);
								pagina4GameObject.SetActive(true);
								Pagina4 pagina4 = pagina4GameObject.GetComponent<Pagina4>();
								pagina4.inicializar();
								pagina4.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina5GameObject.SetActive(false);
								pagina6GameObject.SetActive(true);
								Pagina6 pagina6 = pagina6GameObject.GetComponent<Pagina6>();
								pagina6.inicializar();
								pagina6.inicializar2();
							}
							break;
							
						case 6:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina6GameObject.SetActive(false);
								pagina5GameObject.SetActive(true);
								Pagina5 pagina5 = pagina5GameObject.GetComponent<Pagina5>();
								pagina5.inicializar();
								pagina5.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								paginaActual++;
								pagina6GameObject.SetActive(false);
								pagina7GameObject.SetActive(true);
								Pagina7 pagina7 = pagina7GameObject.GetComponent<Pagina7>();
								pagina7.inicializar();
								pagina7.inicializar2();
							}
							break;
							
						case 7:
							if(hit.transform.gameObject.name == "BotonAnterior"){
								paginaActual--;
								pagina7GameObject.SetActive(false);
								pagina6GameObject.SetActive(true);
								Pagina6 pagina6 = pagina6GameObject.GetComponent<Pagina6>();
								pagina6.inicializar();
								pagina6.inicializar2();
							}
							
							if(hit.transform.gameObject.name == "BotonSiguiente"){
								
							}
							break;
						
						default:
							break;
					}

					// Checked after the switch, so Home loads the main menu scene from any page.
					if(hit.transform.gameObject.name == "BotonHome"){
						Application.LoadLevel("1.MenuPrincipal");
					}
				}
			}
		}
	}
}
