/*
 * On each Fire1 release, casts a ray from camarain through the pointer position, up to 10000
 * units. When the hit collider is tagged ObjetoAnimable, it logs the name of the hit object.
 */
using UnityEngine;

public class seleccionador3D : MonoBehaviour {

	public Camera camarain;  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//para que tenga que hacer click izquierdo
		// releva el boton Fire1 de control is
		if (Input.GetButtonUp("Fire1")){
			// genera un ray de la camara a la posicion del mouse
			
			Ray ray = camarain.ScreenPointToRay(Input.mousePosition);  
			//determina el objeto que colisiono
			RaycastHit hit;  
			//metodo que retorna si se colisiono un objeto
			if (Physics.Raycast (ray, out hit, 10000)){  
				//redirecciona el ray al objeto
				Debug.Log("llega Aqui");

				Debug.DrawLine(ray.origin, hit.point);  
				// for debugging, draws a line between the source of raycast and hit object
				//protege al sistema de fallar cuando se esta en area sin click


				if(hit.collider.tag=="ObjetoAnimable"){
					// Objects without colliders are never hit by the ray, so they are never
					// logged.
					Debug.Log("colisionoAAAAAA"+hit.transform.gameObject.name);
				}
			}
			}
		
	}
}
