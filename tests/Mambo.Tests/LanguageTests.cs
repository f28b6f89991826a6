/*
 * Checks that choosing the language entry in the menu moves VariablesGlobales.idioma and the saved
 * "idioma" preference from 0 to 1 and swaps the menu's play sprite from ES to EN. It then checks
 * that a level loaded afterwards shows the English sprite, text and background.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

// Job 4: the language switch (CanvasMenu.Idioma) and the scripts that follow VariablesGlobales.idioma.
public class LanguageTests : EngineTest {
	[Fact]
	public void SwitchingTheLanguageInTheMenuIsSavedAndReachesTheLevel () {
		// Starting at 0 is why the first assertion expects the ES sprite.
		PlayerPrefs.SetInt ("idioma", 0);
		MenuScene m = Abrir ();
		SpriteRenderer cartel = null;
		Text texto = null;
		Image fondo = null;
		// The level objects are made only when the scene loads, after the switch, and the outer
		// locals let the assertions reach them.
		EngineHost.RegisterScene ("Nivel 1", () => {
			cartel = new GameObject ("Cartel", typeof (SpriteRenderer)).GetComponent<SpriteRenderer> ();
			SpriteIdioma rotulo = cartel.gameObject.AddComponent<SpriteIdioma> ();
			rotulo._Image = false;
			rotulo.rotuloSprite = Idiomas ("Cartel");
			texto = new GameObject ("Texto Liberarte", typeof (Text)).GetComponent<Text> ();
			texto.gameObject.AddComponent<IdiomaTexto> ();
			fondo = new GameObject ("Fondo Informe", typeof (Image)).GetComponent<Image> ();
			fondo.gameObject.AddComponent<ImagenIdioma> ().spriteFondo = Idiomas ("Fondo Informe");
		});
		Assert.Equal ("Jugar ES", m.menu.jugarImage.sprite.name);
		Elegir (m, "Idioma");
		Assert.Equal (1, VariablesGlobales.idioma);
		Assert.Equal (1, PlayerPrefs.GetInt ("idioma"));
		Assert.Equal ("Jugar EN", m.menu.jugarImage.sprite.name);
		EngineHost.LoadScene ("Nivel 1");
		EngineHost.Frame ();
		Assert.Equal ("Cartel EN", cartel.sprite.name);
		Assert.Equal ("PRESS SHOOT BUTTON TO TRY ESCAPE", texto.text);
		Assert.Equal ("Fondo Informe EN", fondo.sprite.name);
	}
}
