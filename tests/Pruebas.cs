/*
 * Runs the example host as the program does: Main builds the scenes and starts the splash, then
 * each test types its commands and reads the scene's objects and what the run prints. The engine's
 * state is shared, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Pruebas {

	/// <summary>
	/// Each test gets a new instance, so this resets the two Global flags the menu toggles and
	/// Engine.quit, then runs Main on empty input: Main registers the scenes, loads the splash and
	/// returns at once because ReadLine gives null. LoadScene clears Engine.objects, so scene
	/// objects start fresh, but statics such as Time.time and Global's other fields carry over.
	/// </summary>
	public Pruebas() {
		Global.Instance().sonidoActivo = true;
		Global.Instance().instruccionesActivas = true;
		Engine.quit = false;
		Console.SetIn(new StringReader(""));
		Programa.Main();
	}

	/// <summary>
	/// What the host prints for these commands.
	/// </summary>
	private static string Correr(params string[] comandos) {
		// Output goes to a new writer on each call, so the returned text holds only what these
		// commands printed; Console stays pointed at it until the next call.
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		foreach (string comando in comandos) {
			Programa.Ejecutar(comando);
		}
		return salida.ToString();
	}

	/// <summary>
	/// Taps Siguiente that many times, a frame after each tap.
	/// </summary>
	private static string Siguiente(int veces) {
		// Repeat yields the same two-command array veces times and SelectMany flattens them, so
		// Siguiente(2) runs click, frames 1, click, frames 1, and Siguiente(0) runs nothing.
		return Correr(Enumerable.Repeat(new[] { "click BotonSiguiente", "frames 1" }, veces).SelectMany(c => c).ToArray());
	}

	/// <summary>
	/// Engine.objects keeps build order, because the GameObject constructor appends each new
	/// object.
	/// </summary>
	private static List<string> Visibles() {
		return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name).ToList();
	}

	/// <summary>
	/// The objects shown under the page that is open.
	/// </summary>
	private static string Pagina() {
		// Relies on build order: Llenar makes a page's children right after the page object, so
		// the active names after the first active "Pagina…" belong to the open page, e.g. "pared
		// mesa TV InstrMano1" on page 1 once found. Scenes without pages give "".
		return string.Join(" ", Visibles().SkipWhile(n => !n.StartsWith("Pagina")).Skip(1));
	}

	private static GameObject Objeto(string nombre) {
		// Single throws when no active object or more than one has the name, so a read of a hidden
		// or duplicated object fails the test.
		return Engine.objects.Single(o => o.name == nombre && o.activeInHierarchy);
	}

	private static List<float> CadaCuadro(int cuadros, Func<float> valor) {
		// Entry i is read after i + 1 frames; the frames' output is dropped.
		return Enumerable.Range(0, cuadros).Select(i => { Correr("frames 1"); return valor(); }).ToList();
	}

	private static int Veces(string texto, string buscado) {
		// Counts lines containing the text, not occurrences.
		return texto.Split('\n').Count(l => l.Contains(buscado));
	}

	[Fact]
	public void LaPortadaApareceSeVaYCargaElMenu() {
		Correr("frames 30");
		float entrando = Objeto("Portada").GetComponent<GUITexture>().color.a;
		Correr("frames 30");
		float llena = Objeto("Portada").GetComponent<GUITexture>().color.a;
		Correr("frames 30");
		float saliendo = Objeto("Portada").GetComponent<GUITexture>().color.a;
		Assert.InRange(entrando, 0.05f, 0.45f);
		Assert.Equal(0.5f, llena, 2);
		Assert.InRange(saliendo, 0.05f, 0.45f);
		// A requested level loads at the end of a frame, so its "Loaded scene" line is printed by
		// the frames command that ran that frame.
		Assert.Contains("Loaded scene 1.MenuPrincipal", Correr("frames 40"));
	}

	[Fact]
	public void ElVeloSeAclaraAlEmpezarYFadeToBlackYEndSceneLoTraen() {
		// Menu builds the veil as Color.black, alpha 1; after 60 frames it is part way clear.
		Correr("scene 1.MenuPrincipal", "frames 60");
		GUITexture velo = Objeto("Velo").GetComponent<GUITexture>();
		Assert.InRange(velo.color.a, 0.1f, 0.9f);
		Correr("frames 80");
		Assert.Equal(0, velo.color.a);
		Assert.False(velo.enabled);

		ScreenFader fader = Objeto("Velo").GetComponent<ScreenFader>();
		// These calls run outside any frame, so Time.time does not move; the checks only bound the
		// resulting alpha.
		for (int i = 0; i < 60; i++) {
			fader.FadeToBlack();
		}
		fader.EndScene();
		Assert.True(velo.enabled);
		Assert.InRange(velo.color.a, 0.7f, 1);
	}

	[Fact]
	public void LeerLlevaALasInstruccionesOAlComicSinEllas() {
		// Clicking by name turns the child's world position into a screen point with
		// WorldToScreenPoint and taps it, which itself runs one frame.
		Assert.Contains("Loaded scene 2.Instrucciones", Correr("scene 1.MenuPrincipal", "frames 1", "click btnLeer"));
		// The flag changed by btnInstrucON is static, so it outlives the scene load and decides
		// where btnLeer goes.
		Assert.Contains("Loaded scene 3.Comic", Correr("scene 1.MenuPrincipal", "frames 1", "click btnInstrucON", "click btnLeer"));
	}

	[Fact]
	public void ElSonidoSeApagaYSeEnciendeYDuraEntreEscenas() {
		// audio1 is the placeholder clip Llenar names after the field.
		Assert.Contains("Sound: audio1", Correr("scene 1.MenuPrincipal", "frames 1", "click btnSonidoON"));
		Assert.False(Global.Instance().sonidoActivo);
		// Placeholder clips last 0.5 s, 30 frames, so after 60 frames the source is idle and the
		// missing "Sound" comes from sound being off, not busy.
		Assert.DoesNotContain("Sound", Correr("frames 60", "click btnLanretro"));

		Correr("scene 1.MenuPrincipal", "frames 1");
		Assert.Contains("btnSonidoOFF", Visibles());
		Assert.DoesNotContain("btnSonidoON", Visibles());
		Correr("click btnSonidoOFF", "frames 1");
		Assert.True(Global.Instance().sonidoActivo);
		Assert.Contains("btnSonidoON", Visibles());
		Assert.DoesNotContain("btnSonidoOFF", Visibles());
	}

	[Fact]
	public void LasInstruccionesSeApaganYLaManoDeLaPaginaLasSigue() {
		Correr("scene 1.MenuPrincipal", "frames 1", "click btnInstrucON", "frames 1");
		Assert.False(Global.Instance().instruccionesActivas);
		Assert.Contains("btnInstrucOFF", Visibles());
		Assert.DoesNotContain("btnInstrucON", Visibles());
		// "found" reports TRACKED before a frame; DetectorTarget's Start then registers in that
		// frame and hears the current TRACKED state at once, setting targetDetected.
		Correr("scene 3.Comic", "found");
		Assert.Equal("pared mesa TV", Pagina());

		Correr("scene 1.MenuPrincipal", "frames 1", "click btnInstrucOFF");
		Assert.True(Global.Instance().instruccionesActivas);
		Correr("scene 3.Comic", "found");
		Assert.Equal("pared mesa TV InstrMano1", Pagina());
	}

	[Fact]
	public void LosEnlacesSeAbrenYSalirTerminaLaCorrida() {
		string enlaces = Correr("scene 1.MenuPrincipal", "frames 1", "click btnLanretro", "click btnObreVan");
		Assert.Contains("OpenURL http://studio.example", enlaces);
		Assert.Contains("OpenURL http://partner.example", enlaces);

		// Main's loop checks Engine.quit before reading each line, so once btnSalir sets it,
		// "show" is never read and btnLeer never appears in the output.
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		Console.SetIn(new StringReader("scene 1.MenuPrincipal\nframes 1\nclick btnSalir\nshow\n"));
		Programa.Main();
		Assert.True(Engine.quit);
		Assert.DoesNotContain("btnLeer", salida.ToString());
	}

	[Fact]
	public void LasInstruccionesSeleccionanLaManoYOKLlevaAlComic() {
		Correr("scene 2.Instrucciones", "frames 1");
		// The expected text is what the run prints when the tap on InstrMano is picked up.
		Assert.Contains("colisionoAAAAAAInstrMano", Correr("click InstrMano"));
		Assert.Contains("Loaded scene 3.Comic", Correr("click btnOK"));
	}

	[Fact]
	public void SiguienteYAnteriorMuestranUnaPaginaALaVezYHomeVuelveAlMenu() {
		Correr("scene 3.Comic", "found");
		for (int pagina = 1; pagina <= 7; pagina++) {
			// Only one page is active at a time; Anterior is hidden on page 1 and Siguiente on
			// page 7.
			Assert.Equal(new[] { "Pagina" + pagina }, Visibles().Where(n => n.StartsWith("Pagina")));
			Assert.Equal(pagina > 1, Visibles().Contains("BotonAnterior"));
			Assert.Equal(pagina < 7, Visibles().Contains("BotonSiguiente"));
			Correr("click BotonSiguiente", "frames 1");
		}
		for (int pagina = 7; pagina > 1; pagina--) {
			Correr("click BotonAnterior", "frames 1");
			Assert.Equal(new[] { "Pagina" + (pagina - 1) }, Visibles().Where(n => n.StartsWith("Pagina")));
		}
		Assert.Contains("Loaded scene 1.MenuPrincipal", Correr("click BotonHome"));
	}

	[Fact]
	public void LaPaginaImpresaMuestraLaPaginaYPerderlaLaEscondeYRebobina() {
		Correr("scene 3.Comic", "found");
		Assert.Equal("TargetComic", Global.Instance().targetDetected);
		Assert.Equal("pared mesa TV InstrMano1", Pagina());
		// After two taps the page is lost: its children hide except the hand hint, and on finding
		// it again the first tap shows the first step once more.
		Correr("click TV", "click TV", "lost");
		Assert.Equal("", Global.Instance().targetDetected);
		Assert.Equal("InstrMano1", Pagina());
		Correr("found", "click TV");
		Assert.Equal("pared mesa TV TVBrilloPiso1 TVPresentacion TVLetrero1", Pagina());
	}

	/// <summary>
	/// The page's objects once the printed page is found, then after each tap in turn; the last
	/// tap goes past the last step and changes nothing.
	/// </summary>
	[Theory]
	[InlineData(1, "TV", new[] { "pared mesa TV InstrMano1",
		"pared mesa TV TVBrilloPiso1 TVPresentacion TVLetrero1",
		"pared mesa TV TVBrilloPiso2 TVReportera TVLetrero2",
		"pared mesa TV TVBrilloPiso2 TVReportera TVLetrero3",
		"pared mesa TV TVBrilloPiso3 TVMonserrate TVHombreMagma TVLetrero4 TVAdorno",
		"pared mesa TV TVBrilloPiso1 TVMonserrate TVHombreMagma TVLetrero5 TVAdorno",
		"pared mesa TV TVBrilloPiso2 TVZanguijuelas TVLetrero6 TVAdorno",
		"pared mesa TV TVBrilloPiso1 TVFritanguera TVLetrero7 TVAdorno",
		"pared mesa TV TVBrilloPiso1 TVFritanguera TVLetrero8 TVAdorno",
		"pared mesa TV TVBrilloPiso2 TVReportera TVLetrero9",
		"pared mesa TV TVBrilloPiso2 TVReportera TVLetrero10",
		"pared mesa TV InstrMano2",
		"pared mesa TV InstrMano2" })]
	[InlineData(2, "parejaPlano", new[] { "fondoPlano parejaPlano InstrMano1",
		"fondoPlano parejaPlano parejaLetrero1",
		"fondoPlano parejaPlano parejaLetrero2",
		"fondoPlano parejaPlano parejaLetrero3 parejaVineta1",
		"fondoPlano parejaPlano parejaLetrero4 parejaVineta2",
		"fondoPlano parejaPlano parejaLetrero5 parejaVineta3 InstrMano2",
		"fondoPlano parejaPlano parejaLetrero5 parejaVineta3 InstrMano2" })]
	[InlineData(3, "explosionPivote", new[] { "piso explosionPivote InstrMano2", "piso explosionPivote InstrMano2" })]
	[InlineData(4, "parejaPlano", new[] { "fondoPlano polvoPlano parejaPlano adornoPlano InstrMano1",
		"fondoPlano polvoPlano parejaPlano adornoPlano parejaLetrero1",
		"fondoPlano polvoPlano parejaPlano adornoPlano parejaLetrero2",
		"fondoPlano polvoPlano parejaPlano adornoPlano parejaLetrero3 parejaLetrero4 parejaVineta1 InstrMano2",
		"fondoPlano polvoPlano parejaPlano adornoPlano parejaLetrero3 parejaLetrero4 parejaVineta1 InstrMano2" })]
	[InlineData(5, "robotPlano", new[] { "fondoPlano polvoPlano robotPlano adornoPlano parejaLetrero1 parejaVineta1",
		"fondoPlano polvoPlano robotPlano adornoPlano parejaLetrero1 parejaVineta1 InstrMano2",
		"fondoPlano polvoPlano robotPlano adornoPlano parejaLetrero1 parejaVineta1 InstrMano2" })]
	[InlineData(6, "fondoPlano", new[] { "fondoPlano policiasVineta1 policiasVineta2 InstrMano1",
		"fondoPlano policiasLetrero1 policiasLetrero2 policiasVineta1 policiasVineta2",
		"fondoPlano policiasLetrero2 policiasLetrero3 policiasVineta1 policiasVineta2 policiasVineta3 policiasVineta4",
		"fondoPlano policiasLetrero2 policiasVineta1 policiasVineta2 policiasVineta3 policiasVineta4 policiasVineta5 policiasVineta6",
		"fondoPlano policiasLetrero2 policiasLetrero4 policiasVineta1 policiasVineta2 policiasVineta3 policiasVineta4 policiasVineta5 policiasVineta6 InstrMano2",
		"fondoPlano policiasLetrero2 policiasLetrero4 policiasVineta1 policiasVineta2 policiasVineta3 policiasVineta4 policiasVineta5 policiasVineta6 InstrMano2" })]
	[InlineData(7, "fondoPivote", new[] { "fondoPiso fondoPivote InstrMano1 btnContinuara_1 btnContinuara_2",
		"fondoPiso fondoPivote robotLetrero1 btnContinuara_1 btnContinuara_2",
		"fondoPiso fondoPivote robotLetrero1 robotLetrero2 robotLetrero3 btnContinuara_1 btnContinuara_2",
		"fondoPiso fondoPivote robotLetrero1 robotLetrero2 robotLetrero3 btnContinuara_1 btnContinuara_2" })]
	public void CadaToqueMuestraElPasoSiguienteDeLaPagina(int numero, string tocable, string[] pasos) {
		// Siguiente(numero - 1) moves from page 1 to the page under test; pasos[0] is that page
		// when found and each later entry follows one more tap of its tappable object.
		Correr("scene 3.Comic", "found");
		Siguiente(numero - 1);
		Assert.Equal(pasos[0], Pagina());
		foreach (string paso in pasos.Skip(1)) {
			Correr("click " + tocable);
			Assert.Equal(paso, Pagina());
		}
	}

	[Fact]
	public void LasPaginasSuenanConElPrimerToqueYLaPagina3RepiteSuSonido() {
		Correr("scene 3.Comic", "found");
		Assert.Contains("Sound: tvRuido", Correr("click TV"));
		Assert.Contains("Sound: audio2", Siguiente(1) + Correr("click parejaPlano"));
		Siguiente(1);
		// 60 frames outlast audio2's 0.5 s, so the source is idle and the next tap can play it
		// again.
		Correr("frames 60");
		Assert.Contains("Sound: audio2", Correr("click explosionPivote"));

		Correr("lost");
		// Checks only that audio2 plays once to three times across the lost page, two page turns
		// and 58 frames.
		Assert.InRange(Veces(Siguiente(2) + Correr("frames 58"), "Sound: audio2"), 1, 3);
	}

	[Fact]
	public void LaPagina7PideUnAnuncioAlDespertarYEnCadaContinuara() {
		Correr("scene 3.Comic", "found");
		string anuncios = Siguiente(6) + Correr("click btnContinuara_1", "click btnContinuara_2");
		// Three Show lines: one as page 7 first runs, one per Continuara tap; the page itself does
		// not change.
		Assert.Equal(3, Veces(anuncios, "Advertisement.Show"));
		Assert.Equal("fondoPiso fondoPivote InstrMano1 btnContinuara_1 btnContinuara_2", Pagina());
	}

	[Fact]
	public void VolverAUnaPaginaLaAbreDesdeSuPrimerPaso() {
		Correr("scene 3.Comic", "found");
		Siguiente(1);
		Correr("frames 30", "click BotonAnterior", "click BotonSiguiente", "frames 1");
		// Returning to page 2 restarts its planes' tilt, so fondoPlano's x turn is back near 0 one
		// frame later.
		Assert.InRange(Objeto("fondoPlano").transform.localRotation.eulerAngles.x, 0, 10);

		Siguiente(5);
		Correr("click fondoPivote", "click fondoPivote", "click BotonAnterior", "frames 1", "click BotonSiguiente", "frames 1");
		Assert.Equal("fondoPiso fondoPivote InstrMano1 btnContinuara_1 btnContinuara_2", Pagina());
	}

	[Fact]
	public void LaBurbujaCreceElPlanoSeInclinaYLaManoVaYVuelve() {
		Correr("scene 3.Comic");
		// The target turns 30° about y; Transform.rotation adds a parent's turn, but the test
		// reads pared's local rotation, whose y must stay 0.
		Objeto("TargetComic").transform.localRotation = Quaternion.Euler(0, 30, 0);
		Correr("found");
		// Over 40 frames the tilt starts near 0, passes 90 and settles at exactly 90.
		List<float> angulos = CadaCuadro(40, () => Objeto("pared").transform.localRotation.eulerAngles.x);
		Assert.InRange(angulos[0], 0, 10);
		Assert.True(angulos.Max() > 90);
		Assert.Equal(90, angulos.Last());
		Assert.Equal(0, Objeto("pared").transform.localRotation.eulerAngles.y);

		List<float> manos = CadaCuadro(80, () => Objeto("InstrMano1").transform.localPosition.x);
		// The hand returns to the same x 40 frames later and swings to both sides of it.
		Assert.Equal(manos[0], manos[40], 4);
		Assert.True(manos.Max() > manos[0] && manos.Min() < manos[0]);

		Correr("click TV");
		// The bubble starts below scale 1, overshoots 100 and ends at 100 within 500 frames.
		List<float> escalas = CadaCuadro(500, () => Objeto("TVPresentacion").transform.localScale.x);
		Assert.InRange(escalas[0], 0, 1);
		Assert.True(escalas.Max() > 100);
		Assert.Equal(100, escalas.Last());
	}

	[Fact]
	public void AdvertisementTestPideAnunciosYDiceSiEstaListo() {
		string salida = Correr("scene AdvertisementTest", "frames 3");
		Assert.Equal(2, Veces(salida, "Advertisement.Show"));
		Assert.Equal(3, Veces(salida, "is readyTrue"));
	}

	[Fact]
	public void UnToqueEnNadaOEnUnObjetoSinEtiquetaNoCambiaNada() {
		Correr("scene 1.MenuPrincipal", "frames 1");
		// With the camera at z = -10 and orthographicSize 5, one pixel is 10 / 600 units, so (400,
		// 100) casts from world (0, -3.3) and must trigger no sound or load.
		string menu = Correr("click 400 100");
		Assert.DoesNotContain("Sound", menu);
		Assert.DoesNotContain("Loaded", menu);

		Correr("scene 3.Comic", "found");
		Siguiente(6);
		// btnContinuara_1 carries the tag "Untagged"; the tap must leave the page as it was.
		Correr("click btnContinuara_1");
		Assert.Equal("fondoPiso fondoPivote InstrMano1 btnContinuara_1 btnContinuara_2", Pagina());
	}

	[Fact]
	public void LosToquesSinLaPaginaImpresaNoCuentan() {
		// Without "found", DetectorTarget's Start hears NOT_FOUND and empties targetDetected,
		// clearing any value left by an earlier test, so only page 7's own request prints Show.
		Correr("scene 3.Comic", "frames 1");
		Assert.Equal(1, Veces(Siguiente(6) + Correr("click btnContinuara_1"), "Advertisement.Show"));
	}

	[Fact]
	public void ElSonidoDelToqueSeSaltaMientrasSuenaOtro() {
		Correr("scene 1.MenuPrincipal", "frames 1");
		Assert.Contains("Sound", Correr("click btnLanretro"));
		// The menu's single AudioSource is still busy: the first tap advanced one frame, 1/60 s,
		// of a 0.5 s clip.
		Assert.DoesNotContain("Sound", Correr("click btnObreVan"));
		Assert.Contains("Sound", Correr("frames 60", "click btnLanretro"));
	}
}
