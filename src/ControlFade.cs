/*
 * Runs one timed fade of the GUITexture's alpha from inicio to fin over timer seconds as a
 * coroutine, eased by the IN or OUT curve. When the fade ends, it calls avanzar on the ImagenFade
 * of the same object.
 */
using UnityEngine;
using System.Collections;

public class ControlFade : MonoBehaviour {

	public const string entrada="IN";
	public const string salida="OUT";

	private ImagenFade imagenFade;

	// Use this for initialization
	void Awake () {
		imagenFade = (ImagenFade)GetComponent("ImagenFade");
	}


	public IEnumerator iniciarEfecto( float inicio, float fin, float timer, string sentidoEfecto) {
		Color color=guiTexture.color;
		guiTexture.color = Color.clear;
		float tiempo = 0.0f;
		
		while( tiempo < 1.0f ) {
			tiempo += Time.deltaTime * (1.0f / timer);
			float fade = Mathf.Lerp(inicio, fin, valorEfecto( tiempo,sentidoEfecto));
			// Halved, so a fade value of 1 gives alpha 0.5.
			color.a=(fade*0.5f);
			guiTexture.color=color;
			yield return null;
		}

		imagenFade.avanzar();
	}

	private float valorEfecto(float tiempo,string sentidoEfecto){
		float valor=0;
		
		// IN starts slowly and OUT ends slowly; any other string gives 0, which holds the fade at
		// inicio.
		if(sentidoEfecto==entrada){		
			valor = Mathf.Lerp( 0.0f, 1.0f, 1.0f - Mathf.Cos( tiempo * Mathf.PI * 0.5f ) );
		}else if (sentidoEfecto==salida){		
			valor = Mathf.Lerp( 0.0f, 1.0f,  Mathf.Sin( tiempo * Mathf.PI * 0.5f ) );
		}
		return valor;
	}
	
		
}
