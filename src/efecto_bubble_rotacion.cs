/*
 * Tips objetoAnimable's x angle from 0 to anguloFinal, using the same banded speeds, overshoot and
 * snap as the scale effect. It keeps the y and z of the object's local rotation as they are when
 * it wakes. Calling inicializar rewinds the angle to 0 and starts it again.
 */
using UnityEngine;


public class efecto_bubble_rotacion : MonoBehaviour {
	
	
	public GameObject objetoAnimable;	
	
	private float rata=0;
	
	private float angulox=0;
	private float anguloy;
	private float anguloz;
	
	public float anguloFinal=90;

	
	private float porcentajeValor33;
	private float porcentajeValor66;
	private float porcentajeValor100;
	
	private bool stop;
	private bool turnPositive;
	
	//valores para evitar el temblido al acabar la transicion
	public float rata33=5; 
	public float rata66=10; 
	public float rata100=15; 
	public float rataDeFreno=4;
	
	void Awake () {
		anguloy=objetoAnimable.transform.localRotation.eulerAngles.y;
		anguloz=objetoAnimable.transform.localRotation.eulerAngles.z;
	}

	// Use this for initialization
	void Start () {

		inicializar();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(!stop){
			
	
				// With the defaults (90, bands 29.7 and 59.4) the angle runs 0, 5 … 30, 40, 50,
				// 60, 75, 90, 105, 116, 123, 126, 125, 120, 111, 98, 81, then snaps to 90.
				if(!turnPositive && angulox<= anguloFinal){
					angulox=anguloFinal;
					rata=0;
					stop=true;			
				}
				
				
				if(rata<0){
					turnPositive=false;
				}
				
				
				
				if(angulox>anguloFinal){
					rata=rata-rataDeFreno;
				}else{
					if(angulox>=porcentajeValor66 && angulox<porcentajeValor100){
						rata=rata100;
					}
					if(angulox>=porcentajeValor33 && angulox<porcentajeValor66){
						rata=rata66;
					}
					if(angulox>=0 && angulox<=porcentajeValor33){
						rata=rata33;
					}
				}
				
				
				angulox=angulox+rata;

				//x rota en la X

				objetoAnimable.transform.localRotation=Quaternion.Euler(angulox,anguloy,anguloz);

		}
		
	}


	//	PUBLIC	PUBLIC
	public void inicializar() {
		
		porcentajeValor33= (anguloFinal*33)/100;
		porcentajeValor66= (anguloFinal*66)/100;
		porcentajeValor100= (anguloFinal);
		
		rata=0;
		
		angulox=0;
		stop=false;
		turnPositive=true;	
		
		objetoAnimable.transform.localRotation=Quaternion.Euler(angulox,anguloy,anguloz);
		
	}	
}
