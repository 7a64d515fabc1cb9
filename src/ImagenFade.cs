/*
 * Runs a splash screen together with the ControlFade on the same object. Start fades in; the first
 * avanzar callback lets Update start the fade out once; the second avanzar loads escenaSiguiente.
 */
using UnityEngine;

public class ImagenFade : MonoBehaviour {

	private ControlFade controlFade;
	 public Texture texturaPortada;
	public string escenaSiguiente;
	public float tiempoFade;

	private bool controlSiguiente;
	private bool salidaIniciada;

	// Use this for initialization
	void Awake () {
		controlFade = (ControlFade)GetComponent("ControlFade");
	}
	
	void Start(){
		StartCoroutine(controlFade.iniciarEfecto(0.0f,1.0f,tiempoFade,ControlFade.entrada));
	}
	
	// Update is called once per frame
	void Update () {
		if(controlSiguiente && !salidaIniciada){
			salidaIniciada=true;
			StartCoroutine(controlFade.iniciarEfecto(1.0f,0.0f,tiempoFade,ControlFade.salida));
		}
	}



	public void avanzar(){
	Debug.Log("avanzar Escena");
		// The first call only arms the fade out; the level loads on the second.
		if(controlSiguiente){
			Debug.Log("fin todo");
			Application.LoadLevel(escenaSiguiente);
		}
		controlSiguiente=true;
	}
}
