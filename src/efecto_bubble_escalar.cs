/*
 * Grows objetoAnimable from scale 0 to escalaFinal with a small overshoot and settle. Each frame
 * the step size is picked from the band the x scale is in: slow up to 33% of the final x, faster
 * to 66%, fastest to 100%. Past the target, the step shrinks by rataDeFreno until it turns
 * negative. On the first frame the scale is back at or under the target, it snaps to the final
 * values and stops.
 */
using UnityEngine;

public class efecto_bubble_escalar : MonoBehaviour {


	public GameObject objetoAnimable;	
	
	private float rata=0;
	
	private float escalax=0;
	private float escalay=0;
	private float escalaz=0;
	private bool stop;
	
	public float escalaFinalx=100;
	public float escalaFinaly=100;
	public float escalaFinalz=100;
	
	private float porcentajeValor33=5;
	private float porcentajeValor66=10;
	private float porcentajeValor100=15;

	private bool turnPositive;

	//valores para evitar el temblido al acabar la transicion
	public float rata33=0.1f; 
	public float rata66=0.5f; 
	public float rata100=1.0f; 
	public float rataDeFreno=0.5f;
	
	// Use this for initialization
	void Start () {
		inicializar();

	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(!stop){
			
			
				if(!turnPositive && escalax<= escalaFinalx){
					escalax=escalaFinalx;
					escalay=escalaFinaly;
					escalaz=escalaFinalz;
					rata=0;
					stop=true;			
				}


				if(rata<0){
					turnPositive=false;
				}



				if(escalax>escalaFinalx){
					// With the defaults, from 99.5 at step 1 the x scale runs 100.5, 101, 101,
					// 100.5, 99.5 and then snaps to 100.
					rata=rata-rataDeFreno;
				}else{
					if(escalax>=porcentajeValor66 && escalax<porcentajeValor100){
						rata=rata100;
					}
					if(escalax>=porcentajeValor33 && escalax<porcentajeValor66){
						rata=rata66;
					}
					if(escalax>=0 && escalax<=porcentajeValor33){
						rata=rata33;
					}
				}


				escalax=escalax+rata;
				escalay=escalay+rata;
				escalaz=escalaz+rata;
				
				objetoAnimable.transform.localScale=new Vector3(escalax,escalay,escalaz);
			
		}
	
	}
	
	//	PUBLIC	PUBLIC
	public void inicializar() {

		// The bands use escalaFinalx only; with the default 100 they are 33, 66 and 100, and y and
		// z grow by the same steps until the snap.
		porcentajeValor33= (escalaFinalx*33)/100;
		porcentajeValor66= (escalaFinalx*66)/100;
		porcentajeValor100= (escalaFinalx);
		
		rata=0;
		
		escalax=0;
		escalay=0;
		escalaz=0;
		stop=false;
		turnPositive=true;	

		objetoAnimable.transform.localScale=new Vector3(0,0,0);
		
	}
	
}
