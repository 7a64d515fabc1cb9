using UnityEngine;

/// <summary>
/// Holds settings shared across scene loads; it is a plain class rather than a MonoBehaviour, so
/// its values last for the life of the process.
/// </summary>
public class Global {
	//se guarda la unica instancia de el singleton
	private static Global instancia;	

	/// <summary>
	/// Pages treat null or empty as "no print target in view" and hide their scene.
	/// </summary>
	public string targetDetected;
	public float countTime;	
	public bool instruccionesActivas = true;
	public bool sonidoActivo = true;
	//constructor	
	protected Global(){
	}

	//si no hay instancia que la cree y si la hay que la retorne	
	public static Global Instance () {
		if (instancia == null) {
			instancia = new Global ();
		} 
		return instancia;
	}
}
