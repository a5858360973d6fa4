// The start: builds in code the scenes that the scripts load by name, with the objects, tags and field values
// that Unity's editor would have saved (there is no art), and feeds a player's input read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene builders are keyed by name in Host.scenes; Main registers them all before the first load,
/// and every later scene change goes through the same table.
/// </summary>
public static class Program
{
	// the UI buttons of the scene and what their click calls
	static readonly Dictionary<GameObject, Action> cliques = new Dictionary<GameObject, Action>();

	public static void Main()
	{
		Registrar();
		Host.Load("intro");
		string linha;
		while ((linha = Console.ReadLine()) != null) Executar(linha);
	}

	/// <summary>
	/// The line is split at most once, so the argument keeps its inner spaces ("tap next B" gives
	/// "tap" and "next B"); numbers parse with the invariant culture, so "0.5" is read the same in
	/// any locale.
	/// </summary>
	public static void Executar(string linha)
	{
		var p = linha.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string comando = p.Length > 0 ? p[0] : "", arg = p.Length > 1 ? p[1] : "";
		float n;
		bool numero = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out n);
		// A tap spans two frames, pressed in the first and lifted in the second; tap or press on a
		// missing name prints only Tocar's message, since the last branch excludes both, while
		// tilt or wait with a non-numeric argument fall through to "unknown command".
		if (comando == "") return;
		else if (comando == "tap" && Tocar(arg)) { Host.Frame(); Host.Lift(); Host.Frame(); }
		else if (comando == "press" && Tocar(arg)) Host.Frame();
		else if (comando == "release") { Host.Lift(); Host.Frame(); }
		else if (comando == "tilt" && numero) Host.tilt = n;
		else if (comando == "wait" && numero) Host.Run(n);
		else if (comando == "show") Mostrar();
		else if (comando != "tap" && comando != "press") Console.WriteLine("unknown command: " + linha + " (tap NAME, press NAME, release, tilt X, wait SECONDS, show)");
	}

	static bool Tocar(string nome)
	{
		// GameObject.Find skips inactive objects, so buttons under a deactivated panel cannot be
		// touched until the panel is shown.
		var g = GameObject.Find(nome);
		if (g == null) Console.WriteLine("no active object named " + nome);
		else
		{
			Host.Touch(g);
			// Only objects registered in cliques run code on click; other buttons rely on the
			// scene's scripts reacting to the touch.
			if (cliques.ContainsKey(g)) cliques[g]();
		}
		return g != null;
	}

	static void Mostrar()
	{
		var cam = Camera.main;
		// The bike is found by its "jogador" tag, not its name.
		var moto = Host.scene.FirstOrDefault(g => g.tag == "jogador");
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("camera: " + (cam == null ? "none" : cam.transform.position.ToString()));
		// Objects built without a Renderer (cameras, panels, anchors) never appear in this list,
		// and neither do inactive ones.
		Console.WriteLine("showing: " + string.Join(", ", Host.scene.Where(g => g.activeInHierarchy && g.renderer != null && g.renderer.enabled).Select(g => g.name)));
		if (moto != null) Console.WriteLine("bike: " + moto.transform.position);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(kv => kv.Key + "=" + kv.Value)));
		if (GUI.drawn.Count > 0) Console.WriteLine("gui alpha: " + GUI.drawn.Last().a.ToString("F2", CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Fourteen scenes: intro, three menus, menuEscolha and nine races; race names join phase and
	/// view, with an extra "o" only for phase 1 close view ("fase1_pertoo", but "fase2_perto").
	/// Each lambda gets its own view because a foreach variable is captured per iteration.
	/// </summary>
	public static void Registrar()
	{
		Cena("intro", () => Novo("intro", null, false).AddComponent<intro>());
		foreach (var m in new[] { "menu1", "menu2", "menu3" }) Cena(m, Menu);
		Cena("menuEscolha", Escolha);
		foreach (var fase in new[] { 1, 2, 3 })
			foreach (var view in new[] { "longe", "perto", "fps" })
				Cena("fase" + fase + "_" + view + (fase == 1 && view == "perto" ? "o" : ""), () => Corrida(view));
	}

	static void Cena(string nome, Action montar)
	{
		// Clearing cliques before building drops the previous scene's click actions.
		Host.scenes[nome] = () => { cliques.Clear(); montar(); };
	}

	static GameObject Novo(string nome, GameObject pai = null, bool visivel = true, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		var g = new GameObject(nome);
		if (pai != null) g.transform.parent = pai.transform;
		// Offsets are relative to the parent's position: a child at z 100 of a piece at z 0 ends
		// at z 100.
		g.transform.position = (pai == null ? new Vector3() : pai.transform.position) + new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		if (visivel) g.AddComponent<Renderer>();
		return g;
	}

	// a button object is named after its tag, unless it fills a script's field
	static GameObject Botao(string tag, GameObject pai = null, string nome = null)
	{
		// The Collider lets raycasts hit the button, and scripts identify it by the tag.
		var g = Novo(nome ?? tag, pai, true, 0, 0, 0, tag);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Camara(string nome, GameObject pai, float x, float y, float z)
	{
		// The "MainCamera" tag is what lets Camera.main find it; it gets no Renderer.
		var g = Novo(nome, pai, false, x, y, z, "MainCamera");
		g.AddComponent<Camera>();
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Animado(string nome, GameObject pai)
	{
		var g = Novo(nome, pai);
		g.AddComponent<Animation>();
		return g;
	}

	// the public GameObject, AudioClip and Texture2D fields that the scene left unset get a plain object or asset of the field's name
	static void Preencher(MonoBehaviour s, GameObject pai, params string[] exceto)
	{
		// Only public fields still null are filled, names in exceto are skipped, and fields of
		// other types stay untouched, so values set before the call survive.
		foreach (var f in s.GetType().GetFields().Where(f => f.GetValue(s) == null && !exceto.Contains(f.Name)))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue(s, Novo(f.Name, pai));
			else if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Texture2D))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(s, asset);
			}
		}
	}

	static GameObject Campo(MonoBehaviour s, string nome)
	{
		// Throws if no public field has this name or it does not hold a GameObject.
		return (GameObject)s.GetType().GetField(nome).GetValue(s);
	}

	static void Menu()
	{
		var m = Camara("camera", null, 0, 0, -10).AddComponent<menu>();
		// The fade object is made a prefab; the propaganda panel's buttons start unreachable
		// because the panel is deactivated.
		m.fade = Host.Prefab(Novo("fade", null, false));
		m.fade.AddComponent<fade>().fadeTexture = new Texture2D { name = "fadeTexture" };
		m.propaganda = Novo("propaganda");
		Botao("carparking", m.propaganda);
		Botao("fecha", m.propaganda);
		m.propaganda.SetActive(false);
		Botao("play");
	}

	static void Escolha()
	{
		var e = Camara("camera", null, 0, 0, -10).AddComponent<escolha>();
		var painel = Novo("painel", null, false);
		Novo("plataforma");
		e.posInst = Novo("posInst", null, false, 0, 1, 0);
		e.posInstHarley = Novo("posInstHarley", null, false, 0.5f, 1, 0);
		// moto1 to moto6 are set by name through reflection, each an animated prefab.
		for (int i = 1; i <= 6; i++) e.GetType().GetField("moto" + i).SetValue(e, Host.Prefab(Animado("moto" + i, null)));
		e.nextB = Botao("next", painel, "nextB");
		e.backB = Botao("back", painel, "backB");
		e.letB = Botao("go", painel, "letB");
		e.buyB = Botao("buy", painel, "buyB");
		e.loading = Animado("loading", painel);
		// The moto1_i to moto6_i fields are excluded, so they stay null.
		Preencher(e, painel, Enumerable.Range(1, 6).Select(i => "moto" + i + "_i").ToArray());
		e.backB.renderer.enabled = false;
		// Campo reads speed and preco fields that Preencher just created, so this must follow it;
		// only the first bike's speed and price stay visible.
		for (int i = 2; i <= 6; i++) Campo(e, "speed" + i).renderer.enabled = Campo(e, "preco" + i).renderer.enabled = false;
		var painelView = Novo("painelView", null, false, 25, -23, 0);
		var painelFase = Novo("painelFase", null, false, 25, -58, 0);
		foreach (var tag in new[] { "longe", "perto", "fps" }) Botao(tag, painelView);
		foreach (var tag in new[] { "fase1", "fase2", "fase3" }) Botao(tag, painelFase);
	}

	static void Corrida(string view)
	{
		var moto = Novo("moto", null, true, 0, 0, 0, "jogador");
		moto.AddComponent<Rigidbody>();
		moto.AddComponent<Collider>().size = new Vector3(1, 1, 2);
		moto.AddComponent<AudioSource>().clip = new AudioClip { name = "motor" };
		// Camera offsets from the bike: far (0,4,-10), close (0,2,-5), first person (0,1,0.5); the
		// pedal buttons sit on the camera so pedais can hit them.
		var cam = view == "longe" ? Camara("camera", moto, 0, 4, -10) : view == "perto" ? Camara("camera", moto, 0, 2, -5) : Camara("camera", moto, 0, 1, 0.5f);
		cam.audio.clip = new AudioClip { name = "musica" };
		cam.audio.isPlaying = true; // plays on awake
		cam.AddComponent<pedais>();
		Botao("acelerar", cam);
		Botao("freiar", cam);
		if (view == "fps")
		{
			var fp = moto.AddComponent<movimentoFP>();
			fp.speed = 20;
			fp.deslocamentoMaximo = 1.5f;
			Preencher(fp, moto);
		}
		else
		{
			var mp = moto.AddComponent<movimentoPlayer>();
			mp.speed = 20;
			mp.deslocamentoMaximo = 1.5f;
			mp.carcaca = Animado("carcaca", moto);
			// posrotinicial is excluded from filling and stays null.
			Preencher(mp, moto, "posrotinicial");
		}
		// The other vehicle starts 150 units ahead, with movimentoZ matching that distance.
		Novo("carro", null, true, 2, 0, 150).AddComponent<movimentoPlayer2>().movimentoZ = 150;

		// the road: each piece adds the next at its far end when the bike enters it
		var pecas = new GameObject[3];
		var fins = new GameObject[3];
		// Piece i points at piece (i+1)%3, so the road cycles estrada1, estrada2, estrada3,
		// estrada1.
		for (int i = 0; i < 3; i++) pecas[i] = Host.Prefab(Estrada("estrada" + (i + 1), out fins[i]));
		for (int i = 0; i < 3; i++)
		{
			var g = pecas[i].AddComponent<geraCenario>();
			g.terreno2 = pecas[(i + 1) % 3];
			g.posGer = fins[i];
		}
		GameObject fim;
		// The starting piece is not a prefab and knows all three pieces.
		var inicio = Estrada("estrada", out fim).AddComponent<geraCenarioFinal>();
		inicio.terreno2 = pecas[0];
		inicio.terreno3 = pecas[1];
		inicio.terreno4 = pecas[2];
		inicio.posGer = fim;

		// Finish trigger at z 600, 20 wide and 2 deep; its second camera waits inactive at z 590
		// with retry and menu buttons.
		var chegada = Novo("chegada", null, true, 0, 0, 600);
		var linha = chegada.AddComponent<Collider>();
		linha.isTrigger = true;
		linha.size = new Vector3(20, 10, 2);
		chegada.AddComponent<AudioSource>();
		var f = chegada.AddComponent<fimGame>();
		f.cameraC = cam;
		f.camera2 = Camara("camera2", null, 0, 10, 590);
		Botao("retry", f.camera2);
		Botao("menu", f.camera2);
		f.camera2.SetActive(false);
		Preencher(f, chegada);

		var final = Novo("final", null, false);
		final.AddComponent<AudioSource>();
		var fc = final.AddComponent<final_cena>();
		fc.telaLoading = Animado("telaLoading", final);
		Preencher(fc, final);

		var hud = Novo("hud", null, false);
		hud.AddComponent<AudioSource>();
		var h = hud.AddComponent<hudTempo>();
		h.timesup = Novo("timesup", hud);
		Botao("retry", h.timesup);
		Botao("menu", h.timesup);
		h.timesup.SetActive(false);
		Preencher(h, hud);

		var banner = Novo("banner", null, false);
		var pm = banner.AddComponent<propagandaMenor>();
		Preencher(pm, banner);
		// Registered after Cena cleared cliques, so a touch on the banner calls baixarGame.
		cliques[banner] = pm.baixarGame;
	}

	static GameObject Estrada(string nome, out GameObject posGer)
	{
		var g = Novo(nome);
		var c = g.AddComponent<Collider>();
		c.isTrigger = true;
		// The trigger spans z 20 to 100 relative to the piece (center 60, size 80), and posGer
		// sits at its far end, z 100.
		c.center = new Vector3(0, 0, 60);
		c.size = new Vector3(20, 10, 80);
		posGer = Novo("posGer", g, false, 0, 0, 100);
		return g;
	}
}
