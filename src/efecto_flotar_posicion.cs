/*
 * Moves objetoAnimable back and forth along the chosen local axes in a cycle of four times
 * ciclosDetenerse frames. The speed shrinks by 1.1 each frame, flips sign at ciclosDetenerse,
 * grows until twice that, shrinks again, flips at three times, then grows until the counter
 * resets. All enabled axes share one speed, and steps are taken per frame.
 */
using UnityEngine;

public class efecto_flotar_posicion : MonoBehaviour {
	
	public GameObject objetoAnimable;	
	

	public int ciclosDetenerse=10;
	
	public bool ejex =true;
	public bool ejey;
	public bool ejez;
	
	public float velocidad=0.002f;
	
	
	
	//posicion Actual
	private float posicionx;
	private float posiciony;
	private float posicionz;
	int indiceCiclo;
	
	
	
	// Use this for initialization
	void Start () {
		
		
		inicializar();
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if(indiceCiclo==ciclosDetenerse){
			// velocidad itself is changed. With the default 10, it is divided by 1.1 twenty times
			// and multiplied twenty times per 40-frame cycle, so its size returns to the start
			// value.
			velocidad=velocidad*-1;
		}
		if(indiceCiclo== (ciclosDetenerse) *3){
			velocidad=velocidad*-1;
		}
		if(indiceCiclo==(ciclosDetenerse)*4){
			indiceCiclo=0;
		}
		
		
		if(indiceCiclo<ciclosDetenerse){
			velocidad=velocidad / 1.1f;
		}else if(indiceCiclo>=ciclosDetenerse && indiceCiclo< (ciclosDetenerse)*2){
			velocidad=velocidad * 1.1f;
		}else if(indiceCiclo>=(ciclosDetenerse)*2 && indiceCiclo< (ciclosDetenerse)*3){
			velocidad=velocidad / 1.1f;
		}else if(indiceCiclo>= (ciclosDetenerse)*3){
			velocidad=velocidad * 1.1f;
		}
		
		
		if(ejex){
			posicionx=posicionx + velocidad ;	
		}
		if(ejey)
			posiciony=posiciony + velocidad;
		if(ejez)
			posicionz=posicionz + velocidad;
		
		
		objetoAnimable.transform.localPosition=new Vector3(posicionx,posiciony,posicionz);
		
		indiceCiclo++;
		
	}
	
	
	void inicializar() {
		posicionx= objetoAnimable.transform.localPosition.x;
		posiciony=objetoAnimable.transform.localPosition.y;	
		posicionz= objetoAnimable.transform.localPosition.z;
		
		indiceCiclo=0;
	}
	
	
}
