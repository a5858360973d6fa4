using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job: the scene loaded through example/, input and loop through the stand-in, and what the scripts did.
public class Jogo
{
	/// <summary>
	/// A new temporary prefs file per call keeps stored values from carrying over between tests;
	/// the optional text becomes its first lines, "key&lt;TAB&gt;value" each, as in "cash\t150\n".
	/// Tilt is reset because the host keeps it between tests, and the printed lines are cleared
	/// after loading, so assertions see only what follows the scene-loaded line.
	/// </summary>
	static void Abrir(string cena, string prefs = "")
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		Host.tilt = 0;
		Program.Registrar();
		Host.Load(cena);
		Host.lines.Clear();
	}

	static void Cmd(params string[] linhas)
	{
		foreach (var l in linhas) Program.Executar(l);
	}

	/// <summary>
	/// First throws when no object has the name; unlike GameObject.Find, inactive and hidden
	/// objects still match.
	/// </summary>
	static GameObject Obj(string nome) { return Host.scene.First(g => g.name == nome); }
	/// <summary>
	/// Shown means active in the hierarchy with an enabled renderer; a matching active object must
	/// have a Renderer, or the null renderer throws.
	/// </summary>
	static bool Mostra(string nome) { return Host.scene.Any(g => g.name == nome && g.activeInHierarchy && g.renderer.enabled); }

	// runs the loop until a piece of road stands at z
	static void AtePeca(float z)
	{
		while (!Host.scene.Any(g => g.name.EndsWith("(Clone)") && g.transform.position.z == z)) Host.Frame();
	}

	[Fact]
	public void IntroCarregaUmDosMenus()
	{
		Abrir("intro");
		Cmd("wait 0.04");
		Assert.Contains(Application.loadedLevelName, new[] { "menu1", "menu2", "menu3" });
	}

	[Fact]
	public void MenuMostraAPropagandaEFecha()
	{
		Abrir("menu1");
		// The checks at 0.46 s and at 0.52 s bracket the moment, about half a second in, when the
		// propaganda object becomes active.
		Cmd("wait 0.46");
		Assert.Null(GameObject.Find("propaganda"));
		Cmd("wait 0.06");
		Assert.NotNull(GameObject.Find("propaganda"));
		Cmd("tap fecha");
		Assert.Null(GameObject.Find("propaganda"));

		Abrir("menu2");
		Cmd("wait 0.6", "tap carparking");
		Assert.Contains("link opened: market://details?id=com.example.rallygame", Host.lines);
		Assert.NotNull(GameObject.Find("propaganda"));
		Cmd("wait 1");
		Assert.Null(GameObject.Find("propaganda"));
	}

	[Fact]
	public void PlayEscureceECarregaAEscolha()
	{
		Abrir("menu3");
		Cmd("tap play", "wait 0.5");
		// The alpha of the last drawn texture must grow between 0.5 s and 1 s after the tap, and
		// the scene changes only later, between 1 s and 2 s.
		var alpha = GUI.drawn.Last().a;
		Cmd("wait 0.5");
		Assert.True(GUI.drawn.Last().a > alpha);
		Assert.Equal("menu3", Application.loadedLevelName);
		Cmd("wait 1");
		Assert.Equal("menuEscolha", Application.loadedLevelName);
	}

	[Fact]
	public void NextEBackPercorremAsSeisMotos()
	{
		Abrir("menuEscolha");
		Cmd("wait 0.02");
		Assert.False(Mostra("backB"));
		// Five taps on next move from the first motorcycle to the sixth, so moto6's clone stands
		// at posInstHarley's x and the next button hides; five taps on back return to the first.
		Cmd("tap nextB", "tap nextB", "tap nextB", "tap nextB", "tap nextB");
		Assert.Equal(Obj("posInstHarley").transform.position.x, Obj("moto6(Clone)").transform.position.x);
		Assert.True(Mostra("speed6") && Mostra("preco6") && !Mostra("speed5") && !Mostra("preco5") && !Mostra("nextB"));
		Cmd("tap backB", "tap backB", "tap backB", "tap backB", "tap backB");
		Assert.True(Mostra("moto1(Clone)") && Mostra("speed1") && !Mostra("speed2") && Mostra("preco1") && !Mostra("preco2"));
		Assert.True(Mostra("nextB") && !Mostra("backB"));
	}

	[Fact]
	public void CompraComODinheiroGuardado()
	{
		// Starting with 150 cash, buying the second motorcycle leaves 50, so the third one's
		// purchase fails with the error sound and cash stays at 50; after a reload, the second is
		// still marked as bought.
		Abrir("menuEscolha", "cash\t150\n");
		Cmd("tap nextB", "tap buyB");
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Assert.True(Mostra("letB") && Mostra("riscado") && !Mostra("buyB"));
		Assert.Equal("go", Obj("letB").tag);

		Cmd("tap nextB", "tap buyB");
		Assert.Contains("sound: error", Host.lines);
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Assert.Equal("buy", Obj("letB").tag);

		Host.Load("menuEscolha");
		Cmd("tap nextB");
		Assert.Equal("go", Obj("letB").tag);
	}

	[Fact]
	public void GoPilotaAMotoEVaiParaAVista()
	{
		Abrir("menuEscolha", "moto2buy\t1\n");
		Cmd("tap nextB", "tap letB");
		Assert.Equal(2, PlayerPrefs.GetInt("moto"));
		Assert.Contains("animation: moto2(Clone) default", Host.lines);
		Assert.Contains("sound: brum", Host.lines);
		Cmd("wait 0.44");
		Assert.Equal(0, Camera.main.transform.position.x);
		Cmd("wait 0.06");
		Assert.Equal((25f, -23f), (Camera.main.transform.position.x, Camera.main.transform.position.y));
	}

	[Fact]
	public void VistaGuardadaEPainelDasFases()
	{
		Abrir("menuEscolha");
		Cmd("tap fps");
		Assert.Equal("fps", PlayerPrefs.GetString("view"));
		Assert.Equal(-58, Camera.main.transform.position.y);
	}

	[Fact]
	public void FaseCarregaACenaDaFaseEDaVista()
	{
		Abrir("menuEscolha");
		Cmd("tap perto", "tap fase1");
		Assert.Equal(1, PlayerPrefs.GetInt("fase"));
		Assert.Equal("fase1_pertoo", Application.loadedLevelName);
	}

	[Fact]
	public void RelogioContaSetentaSegundos()
	{
		Abrir("fase2_longe");
		// After 1.02 s the digits read 069, counting down from seventy; at 69.92 s time is not yet
		// up, and at 70.02 s it is, storing bateu and playing the game-over sound.
		Cmd("wait 1.02");
		Assert.True(Mostra("c0") && Mostra("d6") && Mostra("u9") && !Mostra("d7") && !Mostra("u0"));
		Cmd("wait 68.9");
		Assert.False(Mostra("timesup"));
		Cmd("wait 0.1");
		Assert.Equal("true", PlayerPrefs.GetString("bateu"));
		Assert.Contains("sound: gameOver", Host.lines);
		Assert.True(Mostra("timesup") && Mostra("d0") && Mostra("u0"));
	}

	[Fact]
	public void TerceiraPessoaAceleraFreiaEInclina()
	{
		Abrir("fase3_longe");
		var moto = Obj("moto");
		var carcaca = Obj("carcaca").animation;
		Cmd("press acelerar", "wait 0.5");
		var z = moto.transform.position.z;
		Cmd("wait 0.5");
		Assert.True(moto.transform.position.z - z > z);
		// held or let go, a pedal runs one loop at a time: .004 up or .002 down each .1 s, .01 off each frame braking
		var mp = moto.GetComponent<movimentoPlayer>();
		Cmd("wait 9");
		// With acceleration held for 10 s in all, 100 loops of .004 give 0.4.
		Assert.InRange(mp.deslocamento, 0.39f, 0.41f);
		var v = mp.deslocamento;
		Host.lines.Clear();
		Cmd("release", "wait 1");
		// One second released is 10 loops of .002, about 0.02.
		Assert.InRange(v - mp.deslocamento, 0.014f, 0.021f);
		Assert.Single(Host.lines, "sound: moto plays motor");
		v = mp.deslocamento;
		Cmd("press freiar", "wait 0.1");
		// Braking for 0.1 s is 5 frames of .01, which gives 0.05.
		Assert.InRange(v - mp.deslocamento, 0.04f, 0.06f);

		// A tilt of 0.1 leaves the body unanimated, while 0.5 leans it right; going back to 0
		// plays the return animation for that side.
		Cmd("tilt 0.1", "wait 0.1");
		Assert.Null(carcaca.playing);
		Cmd("tilt 0.5", "wait 0.1");
		Assert.Equal("so_direita", carcaca.playing);
		Assert.True(moto.rigidbody.velocity.x > 0 && moto.transform.position.x > 0);
		Cmd("tilt 0", "wait 0.04");
		Assert.Equal("voltar_direita", carcaca.playing);
		Cmd("tilt -0.5", "wait 0.1");
		Assert.Equal("so_esquerda", carcaca.playing);
		Cmd("tilt 0", "wait 0.04");
		Assert.Equal("voltar_esquerda", carcaca.playing);
	}

	[Fact]
	public void PrimeiraPessoaAceleraFreiaEInclina()
	{
		Abrir("fase2_fps");
		var moto = Obj("moto");
		var fp = moto.GetComponent<movimentoFP>();
		Cmd("press acelerar", "wait 10", "tilt -0.5", "wait 0.2");
		Assert.True(moto.transform.position.z > 10 && moto.rigidbody.velocity.x < 0);
		Assert.InRange(fp.deslocamento, 0.39f, 0.42f);
		var v = fp.deslocamento;
		Cmd("release", "wait 1");
		Assert.InRange(v - fp.deslocamento, 0.014f, 0.021f);
		Assert.Single(Host.lines, "sound: moto plays motor");
		v = fp.deslocamento;
		Cmd("press freiar", "wait 0.2");
		Assert.InRange(v - fp.deslocamento, 0.03f, 0.045f);
		Assert.DoesNotContain(Host.lines, l => l.StartsWith("animation:"));
	}

	[Fact]
	public void TrafegoVemNaDirecaoDoJogador()
	{
		Abrir("fase1_fps");
		Cmd("wait 1");
		// The expected z is 150 − 50 × 0.2 = 140, checked to two decimal places, so after one
		// second the car is 10 units closer.
		Assert.Equal(150 - 50 * 0.2f, Obj("carro").transform.position.z, 2);
	}

	[Fact]
	public void EstradaCresceAFrenteDaMoto()
	{
		Abrir("fase1_longe");
		Cmd("press acelerar");
		// After the first clone reaches z 100, the original estrada piece must still be found 5.9
		// s later and be gone by 6.1 s; that first clone outlasts the piece at z 200 by 9.9 s and
		// is gone 0.2 s after that.
		AtePeca(100);
		var peca = Host.scene.Single(g => g.name.EndsWith("(Clone)"));
		Assert.Matches(@"^estrada[123]\(Clone\)$", peca.name);
		Host.Run(5.9f);
		Assert.NotNull(GameObject.Find("estrada"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("estrada"));
		AtePeca(200);
		Host.Run(9.9f);
		Assert.Contains(peca, Host.scene);
		Host.Run(0.2f);
		Assert.DoesNotContain(peca, Host.scene);
	}

	[Fact]
	public void ChegadaMostraACameraFinal()
	{
		Abrir("fase3_perto");
		var camera = Obj("camera");
		// After 23 s with acceleration held, the original camera is still the main one; by 26 s
		// camera2 has taken over, with the first camera inactive and silent and the ending sound
		// played.
		Cmd("press acelerar", "wait 23");
		Assert.Same(camera, Camera.main.gameObject);
		Cmd("wait 3");
		Assert.Equal("camera2", Camera.main.gameObject.name);
		Assert.False(camera.activeInHierarchy || camera.audio.isPlaying);
		Assert.Contains("sound: fim", Host.lines);
	}

	[Fact]
	public void FimRepeteAFaseOuVoltaAEscolha()
	{
		Abrir("fase2_fps", "fase\t2\nview\tfps\n");
		// With fase 2 and the fps view stored, retry reloads the same scene and menu returns to
		// menuEscolha, each tapped after 70 s have passed.
		Cmd("wait 70", "tap retry", "wait 0.9");
		Assert.Equal("fase2_fps", Application.loadedLevelName);
		Cmd("wait 70", "tap menu", "wait 0.9");
		Assert.Equal("menuEscolha", Application.loadedLevelName);
	}

	[Fact]
	public void PropagandaAlternaDezVezesEAbreALoja()
	{
		Abrir("fase1_longe");
		Cmd("wait 0.02");
		// prop1 shows first and prop2 after 4 s; 40 s later prop2 still shows, and a tap on the
		// banner opens the store link.
		Assert.True(Mostra("prop1") && !Mostra("prop2"));
		Cmd("wait 4");
		Assert.True(Mostra("prop2") && !Mostra("prop1"));
		Cmd("wait 40");
		Assert.True(Mostra("prop2") && !Mostra("prop1"));
		Cmd("tap banner");
		Assert.Contains("link opened: market://details?id=com.example.motogame", Host.lines);
	}
}
