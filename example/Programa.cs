/*
 * Example host: plays the engine's part for the comic's scripts, since engine scenes are not
 * written. It builds each scene that src/ loads, on the UnityEngine stand-in, with the scripts
 * attached and their fields set as a scene would, and runs it from commands read one a line:
 *   scene NAME | frames N | click NAME | click X Y | found | lost | show
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Programa {

	private static Camera camara;

	public static void Main() {
		Engine.scenes["0.Portada"] = Portada;
		Engine.scenes["1.MenuPrincipal"] = Menu;
		Engine.scenes["2.Instrucciones"] = Instrucciones;
		Engine.scenes["3.Comic"] = Comic;
		Engine.scenes["AdvertisementTest"] = () => new GameObject("AdvertisementTest").AddComponent<AdvertisementTest>();
		Engine.LoadScene("0.Portada");

		string linea;
		while (!Engine.quit && (linea = Console.ReadLine()) != null) {
			Ejecutar(linea);
		}
	}

	public static void Ejecutar(string linea) {
		string[] comando = linea.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string argumento = comando.Length > 1 ? comando[1].Trim() : "";
		switch (comando.Length > 0 ? comando[0] : "") {
		case "scene":
			Engine.LoadScene(argumento);
			break;
		case "frames":
			for (int i = int.Parse(argumento); i > 0 && !Engine.quit; i--) {
				Engine.Frame();
			}
			break;
		case "click":
			Click(argumento);
			break;
		case "found":
		case "lost":
			CloudRecoBehaviour ar = camara.GetComponent<CloudRecoBehaviour>();
			if (ar == null) {
				Console.WriteLine("no AR camera in this scene");
			} else {
				ar.ReportTargets(comando[0] == "found");
				Engine.Frame();
			}
			break;
		case "show":
			foreach (GameObject objeto in Engine.objects.Where(o => o.activeInHierarchy)) {
				Transform t = objeto.transform;
				string texto = string.Format(CultureInfo.InvariantCulture, "{0} {1} scale {2} rot {3:F1}", objeto.name, t.position, t.localScale, t.rotation.eulerAngles.x);
				GUITexture textura = objeto.GetComponent<GUITexture>();
				if (textura != null) {
					texto += string.Format(CultureInfo.InvariantCulture, " alpha {0:F2}{1}", textura.color.a, textura.enabled ? "" : " disabled");
				}
				Console.WriteLine(texto);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + linea);
			break;
		}
	}

	/// <summary>
	/// Taps the object of that name active in the hierarchy, or the screen point "X Y".
	/// </summary>
	private static void Click(string argumento) {
		string[] xy = argumento.Split(' ');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Engine.Tap(new Vector3(x, y, 0));
			return;
		}
		GameObject objeto = Engine.objects.FirstOrDefault(o => o.name == argumento && o.activeInHierarchy);
		if (objeto == null) {
			Console.WriteLine("no active object named " + argumento);
		} else {
			Engine.Tap(camara.WorldToScreenPoint(objeto.transform.position));
		}
	}

	private static void Portada() {
		Camara("Main Camera");
		GameObject portada = new GameObject("Portada");
		portada.AddComponent<GUITexture>();
		ImagenFade imagen = Script<ImagenFade>(portada);
		imagen.escenaSiguiente = "1.MenuPrincipal";
		imagen.tiempoFade = 1;
		portada.AddComponent<ControlFade>();
	}

	private static void Menu() {
		Camara("Main Camera");
		Script<MenuPrincipal>(new GameObject("MenuPrincipal"), "Botones");
		GameObject velo = new GameObject("Velo");
		velo.AddComponent<GUITexture>().color = Color.black;
		velo.AddComponent<ScreenFader>();
	}

	private static void Instrucciones() {
		Script<seleccionador3D>(Camara("Main Camera"));
		Script<MenuInstrucciones>(new GameObject("MenuInstrucciones"), "Botones");
		GameObject mano = new GameObject("InstrMano");
		mano.transform.localPosition = new Vector3(0, -2, 0);
		Colisionador(mano, "ObjetoAnimable");
		Efecto<efecto_flotar_posicion>(mano);
	}

	private static void Comic() {
		Camara("ARCamera").AddComponent<CloudRecoBehaviour>();
		GameObject target = new GameObject("TargetComic");
		target.AddComponent<CylinderTargetBehaviour>();
		target.AddComponent<DetectorTarget>();

		AdministradorPaginas administrador = new GameObject("AdministradorPaginas").AddComponent<AdministradorPaginas>();
		administrador.numeroPaginas = 7;
		administrador.botonAnterior = Boton("BotonAnterior", -4);
		administrador.botonSiguiente = Boton("BotonSiguiente", 4);
		Boton("BotonHome", 0);
		Pagina<Pagina1>(target, administrador, 1, "TV", "pared mesa TV", "TVPresentacion TVReportera TVLetrero1 TVLetrero2 TVLetrero3 TVLetrero4 TVLetrero5 TVLetrero6 TVLetrero7 TVLetrero8 TVLetrero9 TVLetrero10");
		Pagina<Pagina2>(target, administrador, 2, "parejaPlano", "fondoPlano parejaPlano", "parejaLetrero1 parejaLetrero2 parejaLetrero3 parejaLetrero4 parejaLetrero5");
		Pagina<Pagina3>(target, administrador, 3, "explosionPivote", "explosionPivote", "");
		Pagina<Pagina4>(target, administrador, 4, "parejaPlano", "fondoPlano polvoPlano parejaPlano adornoPlano", "parejaLetrero1 parejaLetrero2 parejaLetrero3");
		Pagina<Pagina5>(target, administrador, 5, "robotPlano", "fondoPlano polvoPlano robotPlano adornoPlano", "");
		Pagina<Pagina6>(target, administrador, 6, "fondoPlano", "fondoPlano", "policiasLetrero1 policiasLetrero2 policiasLetrero3 policiasLetrero4");
		Pagina7 pagina7 = Pagina<Pagina7>(target, administrador, 7, "fondoPivote", "fondoPivote", "robotLetrero1 robotLetrero2 robotLetrero3");
		Colisionador(pagina7.btnContinuara_1, "Untagged");
		Colisionador(pagina7.btnContinuara_2, "Untagged");
		Llenar(administrador, null);
	}

	/// <summary>
	/// A page under the printed page's target, the only one active at the start being the first:
	/// its part that the reader taps gets a collider, its planes tip in, its bubbles grow in and
	/// its hand hints float.
	/// </summary>
	private static T Pagina<T>(GameObject target, AdministradorPaginas administrador, int numero, string tocable, string planos, string burbujas) where T : MonoBehaviour, new() {
		GameObject pagina = new GameObject(typeof(T).Name);
		pagina.transform.parent = target.transform;
		pagina.SetActive(numero == 1);
		typeof(AdministradorPaginas).GetField("pagina" + numero + "GameObject").SetValue(administrador, pagina);
		T script = Script<T>(pagina);
		Func<string, GameObject> campo = nombre => (GameObject)typeof(T).GetField(nombre).GetValue(script);
		Colisionador(campo(tocable), "GrupoObjAnim1");
		foreach (string nombre in planos.Split(' ')) {
			Efecto<efecto_bubble_rotacion>(campo(nombre));
		}
		foreach (string nombre in burbujas.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
			Efecto<efecto_bubble_escalar>(campo(nombre));
		}
		foreach (FieldInfo mano in typeof(T).GetFields().Where(f => f.Name.StartsWith("InstrMano"))) {
			Efecto<efecto_flotar_posicion>((GameObject)mano.GetValue(script));
		}
		return script;
	}

	/// <summary>
	/// The scene's camera, orthographic, looking along +z from z = -10.
	/// </summary>
	private static GameObject Camara(string nombre) {
		GameObject objeto = new GameObject(nombre);
		objeto.transform.localPosition = new Vector3(0, 0, -10);
		camara = objeto.AddComponent<Camera>();
		return objeto;
	}

	private static GameObject Boton(string nombre, float x) {
		GameObject boton = new GameObject(nombre);
		boton.transform.localPosition = new Vector3(x, -4, 0);
		Colisionador(boton, "Botones");
		return boton;
	}

	private static void Colisionador(GameObject objeto, string etiqueta) {
		objeto.tag = etiqueta;
		objeto.AddComponent<Collider>();
	}

	/// <summary>
	/// An effect that animates its own object.
	/// </summary>
	private static void Efecto<T>(GameObject objeto) where T : MonoBehaviour, new() {
		typeof(T).GetField("objetoAnimable").SetValue(objeto.AddComponent<T>(), objeto);
	}

	private static T Script<T>(GameObject objeto, string etiqueta = null) where T : MonoBehaviour, new() {
		T script = objeto.AddComponent<T>();
		Llenar(script, etiqueta);
		return script;
	}

	/// <summary>
	/// Sets the script's public fields that are still empty, as a scene would: the scene's camera,
	/// a clip (played through an AudioSource on the object) or placeholder texture named after the
	/// field, and for each GameObject a child named after the field, each at a point of its own and,
	/// given a tag, with a collider under it.
	/// </summary>
	private static void Llenar(MonoBehaviour script, string etiqueta) {
		GameObject objeto = script.gameObject;
		int puntos = 0;
		foreach (FieldInfo campo in script.GetType().GetFields().Where(f => f.GetValue(script) == null)) {
			if (campo.FieldType == typeof(Camera)) {
				campo.SetValue(script, camara);
			} else if (campo.FieldType == typeof(Texture)) {
				campo.SetValue(script, new Texture { name = campo.Name });
			} else if (campo.FieldType == typeof(AudioClip)) {
				campo.SetValue(script, new AudioClip { name = campo.Name, length = 0.5f });
				if (objeto.GetComponent<AudioSource>() == null) {
					objeto.AddComponent<AudioSource>();
				}
			} else if (campo.FieldType == typeof(GameObject)) {
				GameObject hijo = new GameObject(campo.Name);
				hijo.transform.parent = objeto.transform;
				hijo.transform.localPosition = new Vector3(puntos % 8 * 1.5f - 5.25f, 3 - puntos / 8 * 1.5f, 0);
				puntos++;
				if (etiqueta != null) {
					Colisionador(hijo, etiqueta);
				}
				campo.SetValue(script, hijo);
			}
		}
	}
}
