/*
 * Checks the world behaviours: survival bars, radiation, weapons and tools, trees and rocks,
 * animals and their spawner, health, bullets and holes, the look-at text, doors and lights, the
 * shop trigger, pass-through colliders and bar maths. Most tests build a small scene from Caja
 * boxes, a camera and a player. Pistola, Arco and TextoDeLoQueSeMira start from Principal instead.
 * Time advances through Host frames and seconds, and results are read from fields, transforms and
 * log lines.
 */
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MundoTests : Prueba
{
	/// <summary>
	/// Places a named box with a BoxCollider, scaled evenly, so its faces lie escala / 2 from the
	/// center. For example, a box of scale 4 at the origin spans -2 to 2.
	/// </summary>
	static GameObject Caja(string nombre, Vector3 posicion, float escala = 1, string tag = "Untagged", bool trigger = false)
	{
		GameObject g = EscenaPrincipal.Objeto(nombre, null, posicion);
		g.tag = tag;
		g.transform.localScale = Vector3.one * escala;
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		return g;
	}

	/// <summary>A camera at the origin looking along +z, with what the weapons and tools need beside them.</summary>
	static GameObject Camara()
	{
		GameObject cam = new GameObject("Camara") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<Animator>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	/// <summary>The player as the example's FPSController has it: tagged Player, with its CharacterController.</summary>
	static GameObject Jugador(Vector3 posicion)
	{
		GameObject g = EscenaPrincipal.Objeto("Jugador", null, posicion);
		g.tag = "Player";
		g.AddComponent<CharacterController>();
		return g;
	}

	static Image Barra(string nombre) => new GameObject(nombre).AddComponent<Image>();

	[Fact]
	public void BarrasDeSupervivencia()
	{
		ControlEstadoSurpevivencia c = new GameObject("Estado").AddComponent<ControlEstadoSurpevivencia>();
		Image ps = Barra("PS"), se = Barra("SE"), ha = Barra("HA");
		(c.PS_BAR, c.SE_BAR, c.HA_BAR) = (ps.gameObject, se.gameObject, ha.gameObject);
		// Over 10 seconds SE_BAR falls 0.025 (0.0025 a second) and HA_BAR about 0.0143, while
		// PS_BAR holds at 1.
		Host.Seconds(10);
		Assert.Equal((1f, 0.975f, 0.9857f), (ps.fillAmount, (float)System.Math.Round(se.fillAmount, 3), (float)System.Math.Round(ha.fillAmount, 4)));
		// PS_BAR drains only while SE_BAR and HA_BAR are both 0, and then loses 0.025 in 10
		// seconds.
		se.fillAmount = 0;
		Host.Seconds(10);
		Assert.Equal(1f, ps.fillAmount); // health drains only while both are empty
		ha.fillAmount = 0;
		Host.Seconds(10);
		Assert.Equal(0.975f, ps.fillAmount, 3);
		// A PS_BAR fill of 0.0005 counts as death. One frame logs both lines and refills all three
		// bars to 1.
		ps.fillAmount = 0.0005f;
		Host.Frame();
		Assert.Equal((1f, 1f, 1f), (ps.fillAmount, se.fillAmount, ha.fillAmount));
		Assert.Equal(new[] { "Has Muerto", "Revivido" }, log);

		// ControlEstado with only PS_BAR set revives the same way, adding two log lines for a
		// total of 4.
		ControlEstado solo = new GameObject("Solo").AddComponent<ControlEstado>();
		solo.PS_BAR = Barra("PS2").gameObject;
		solo.PS_BAR.GetComponent<Image>().fillAmount = 0;
		Host.Frame();
		Assert.Equal(1f, solo.PS_BAR.GetComponent<Image>().fillAmount);
		Assert.Equal(4, log.Count);
	}

	[Fact]
	public void Radiactividad()
	{
		// A trigger 4 units wide sits at the origin. The player starts 10 units away, outside it,
		// and a rigidbody box sits inside.
		GameObject zona = Caja("Zona", Vector3.zero, 4, trigger: true);
		Radioactividad r = zona.AddComponent<Radioactividad>();
		(r.audio, r.MaximaRadiaccion, r.UI) = (zona.AddComponent<AudioSource>(), 5, new GameObject("Aviso"));
		r.audio.clip = new AudioClip { length = 1 };
		GameObject jugador = Jugador(new Vector3(10, 0, 0));
		Caja("Piedra", Vector3.zero).AddComponent<Rigidbody>();
		Host.Frames(3);
		Assert.Equal((0, 0), (r.Salud, r.audio.plays)); // another collider inside counts nothing
		jugador.transform.position = Vector3.zero;
		// Inside, Salud rises by one per frame, reaching 3 after three frames, and the sound
		// starts once while the warning shows. At MaximaRadiaccion, 5, it logs death and hides the
		// warning. Leaving resets Salud to 0.
		Host.Frames(3);
		Assert.Equal((3, 1, true), (r.Salud, r.audio.plays, r.UI.activeSelf)); // the sound plays on, not restarted
		Host.Frames(2);
		Assert.Equal((5, false), (r.Salud, r.UI.activeSelf));
		Assert.Contains("Has Muerto", log);
		jugador.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		Assert.Equal((0, false), (r.Salud, r.UI.activeSelf));
	}

	[Fact]
	public void Pistola()
	{
		Principal();
		// The player turns to face -z. The target box three units ahead then has its near face at
		// z + 0.5, where the hole appears.
		GameObject.Find("FPSController").transform.rotation = Quaternion.Euler(0, 180, 0);
		Transform cam = GameObject.Find("FPSController/FirstPersonCharacter").transform;
		Salud diana = Caja("Diana", cam.position + cam.forward * 3).AddComponent<Salud>();
		diana.Vida = 2;
		Shoot pistola = En<Shoot>("FPSController/FirstPersonCharacter/PistolaM9/PorDondeSaleLaBala");
		(pistola.Municion, pistola.Cargadores) = (3, 1);
		// Two of item 5 sit in slot 2. Reloading with r empties that slot and leaves 24 rounds and
		// 2 magazines.
		Poner(2, 5, 2);
		Host.Frame("r");
		Host.Frame();
		Assert.Equal((24, 2, (0, 0), "[ 24 / 2 ]"), (pistola.Municion, pistola.Cargadores, Slot(2), pistola.MunicionText.text));
		// After 1.6 seconds, two shots in a row fire only once. Ammo goes from 24 to 23 and target
		// Vida from 2 to 1, with one bullet and one hole.
		Host.Seconds(1.6f);
		pistola.Disparo();
		pistola.Disparo(); // not again before delayTime
		Assert.Equal((23, 1), (pistola.Municion, diana.Vida));
		Assert.True(pistola.Anim.GetBool("Disparo"));
		Assert.Single(GameObject.FindObjectsOfType<MoveBullet>());
		Assert.Equal(diana.transform.position.z + 0.5f, GameObject.Find("Agujero(Clone)").transform.position.z, 3);
		// The Disparo animation flag clears within 1.1 seconds. A shot 0.5 seconds later fires
		// again and destroys the target at Vida 0.
		Host.Seconds(1.1f);
		Assert.False(pistola.Anim.GetBool("Disparo"));
		Host.Seconds(0.5f);
		pistola.Disparo();
		Host.Frame();
		Assert.Equal(22, pistola.Municion);
		Assert.False(diana);
		// Without the ground the shot hits nothing. Ammo still drops to 21, but no Disappear hole
		// is added.
		Object.Destroy(GameObject.Find("Suelo"));
		Host.Seconds(1.6f);
		int agujeros = GameObject.FindObjectsOfType<Disappear>().Length;
		pistola.Disparo();
		Assert.Equal((21, agujeros), (pistola.Municion, GameObject.FindObjectsOfType<Disappear>().Length)); // a miss makes no hole

		// Empty, with no spare magazine: it loads from the hotbar by itself.
		(pistola.Municion, pistola.Cargadores) = (0, 0);
		// With 0 rounds and 0 magazines, one frame takes the single item 5 from slot 4 and loads
		// 24 rounds.
		Poner(4, 5, 1);
		Host.Frame();
		Assert.Equal((24, 0, (0, 0)), (pistola.Municion, pistola.Cargadores, Slot(4)));
	}

	[Fact]
	public void Arco()
	{
		Principal();
		GameObject cam = GameObject.Find("FPSController/FirstPersonCharacter");
		cam.transform.parent.rotation = Quaternion.Euler(0, 180, 0);
		AnimalEstado animal = Caja("Lobo", cam.transform.position + cam.transform.forward * 3).AddComponent<AnimalEstado>();
		// The bow reads its ammo, item 6, from the hotbar. Four arrows go into slot 3, and 0.6
		// seconds later one is loaded, leaving 3.
		Arco arco = cam.AddComponent<Arco>();
		(arco.InventarioObjetos, arco.CargadoresIdInventario, arco.MunicionText, arco.Anim) = (Bd, 6, EscenaPrincipal.Texto("Flechas", cam.transform), cam.AddComponent<Animator>());
		arco.bullet = Host.Prefab(new GameObject("Flecha"));
		Poner(3, 6, 4);
		Host.Seconds(0.6f);
		Assert.Equal((1, (6, 3), "[ 1 ]"), (arco.Municion, Slot(3), arco.MunicionText.text));
		// A shot takes the animal from 5 to 4 and spawns an arrow. On the next frame another arrow
		// is loaded, leaving 2 in the slot.
		arco.Disparo();
		Assert.Equal((0, 4, true), (arco.Municion, animal.Salud, arco.Anim.GetBool("Arco")));
		Assert.NotNull(GameObject.Find("Flecha(Clone)"));
		Host.Frame();
		Assert.Equal((1, (6, 2)), (arco.Municion, Slot(3)));
	}

	[Fact]
	public void HachaPicoYLanza()
	{
		GameObject cam = Camara();
		Hacha hacha = cam.AddComponent<Hacha>();
		Pico pico = cam.AddComponent<Pico>();
		Lanza lanza = cam.AddComponent<Lanza>();
		hacha.Anim = pico.Anim = lanza.Anim = cam.GetComponent<Animator>();
		// At 3 units nothing is hit. At 2 units the three swings take TalarArbol, PicarRoca and
		// AnimalEstado each from 5 to 4.
		GameObject blanco = Caja("Blanco", new Vector3(0, 0, 3));
		TalarArbol arbol = blanco.AddComponent<TalarArbol>();
		PicarRoca roca = blanco.AddComponent<PicarRoca>();
		AnimalEstado animal = blanco.AddComponent<AnimalEstado>();
		Host.Frame();
		hacha.Disparo(); pico.Disparo(); lanza.Disparo();
		Assert.Equal((5, 5, 5), (arbol.Salud, roca.Salud2, animal.Salud)); // out of reach
		blanco.transform.position = new Vector3(0, 0, 2);
		Host.Frame();
		hacha.Disparo(); pico.Disparo(); lanza.Disparo();
		Assert.Equal((4, 4, 4), (arbol.Salud, roca.Salud2, animal.Salud));
		Assert.True(cam.GetComponent<Animator>().GetBool("Hacha"));
		// Once a Salud is on the target, it takes the hits: Vida ends at 97 after three swings and
		// the other values stay at 4.
		Salud salud = blanco.AddComponent<Salud>();
		hacha.Disparo(); pico.Disparo(); lanza.Disparo();
		Assert.Equal((97, 4, 4, 4), (salud.Vida, arbol.Salud, roca.Salud2, animal.Salud)); // Salud first
		Host.Seconds(1.1f);
		Assert.False(cam.GetComponent<Animator>().GetBool("Lanza"));
	}

	[Fact]
	public void ArbolesYRocas()
	{
		GameObject cam = Camara();
		Hacha hacha = cam.AddComponent<Hacha>();
		Pico pico = cam.AddComponent<Pico>();
		hacha.Anim = pico.Anim = cam.GetComponent<Animator>();
		// The tree starts at scale 0.5, growing 0.5 a second, with felling disabled and Salud 1.
		GameObject arbol = Caja("Arbol", new Vector3(0, 0, 1.5f), 0.5f);
		arbol.AddComponent<ArbolCrecimiento>().VelocidadDeCrecimiento = 0.5f;
		TalarArbol talar = arbol.AddComponent<TalarArbol>();
		talar.enabled = false;
		talar.Salud = 1;
		Host.Frame();
		// A swing during growth leaves the tree standing; at 0.9 seconds the scale is 0.5 + 0.5 ×
		// 0.9 = 0.95. By 1.1 seconds, past the 1 second full growth would take, the tree is gone.
		hacha.Disparo();
		Host.Seconds(0.9f);
		Assert.True(arbol); // still growing: it can't be felled yet
		Assert.False(talar.enabled);
		Assert.InRange(arbol.transform.localScale.x, 0.9f, 1f);
		Host.Seconds(0.2f);
		Assert.False(arbol);
		// With Salud2 at 2 the rock needs two pick hits, each checked a frame later.
		PicarRoca roca = Caja("Roca", new Vector3(0, 0, 1.5f)).AddComponent<PicarRoca>();
		roca.Salud2 = 2;
		Host.Frame();
		pico.Disparo();
		Host.Frame();
		Assert.True(roca);
		pico.Disparo();
		Host.Frame();
		Assert.False(roca);
	}

	/// <summary>
	/// This overload writes a private instance field by reflection. It sets the AnimalAI timers
	/// tiempo and tiempo2.
	/// </summary>
	static void Poner(object obj, string campo, object valor) =>
		obj.GetType().GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(obj, valor);

	[Fact]
	public void Animales()
	{
		GameObject muerto = Host.Prefab(new GameObject("VacaMuerta"));
		// Animals at Salud 0 are replaced on the first frame by their AnimalMuerto prefab, at the
		// same position and y rotation (30 degrees for the cow).
		AnimalEstado vaca = Caja("Vaca", new Vector3(3, 0, 2)).AddComponent<AnimalEstado>();
		vaca.transform.rotation = Quaternion.Euler(0, 30, 0);
		(vaca.ItemType, vaca.Salud, vaca.AnimalMuerto) = (AnimalEstado.itemType.Vaca, 0, muerto);
		AnimalEstado lobo = Caja("Lobo", new Vector3(6, 0, 2)).AddComponent<AnimalEstado>();
		(lobo.ItemType, lobo.Salud, lobo.AnimalMuerto) = (AnimalEstado.itemType.Lobo, 0, Host.Prefab(new GameObject("LoboMuerto")));
		Host.Frame();
		Assert.False(vaca || lobo);
		Assert.NotNull(GameObject.Find("LoboMuerto(Clone)"));
		Transform carcasa = GameObject.Find("VacaMuerta(Clone)").transform;
		Assert.Equal((new Vector3(3, 0, 2), 30f), (carcasa.position, (float)System.Math.Round(carcasa.rotation.eulerAngles.y, 3)));

		Caja("Suelo", new Vector3(0, -0.5f, 0)).transform.localScale = new Vector3(100, 1, 100);
		GameObject bicho = EscenaPrincipal.Objeto("Bicho", null, new Vector3(0, 0.5f, 0));
		bicho.AddComponent<CharacterController>();
		AnimalAI ai = bicho.AddComponent<AnimalAI>();
		ai.anim = bicho.AddComponent<Animator>();
		Host.Frame();
		// With tiempo at 800 and tiempo2 at 500 the AI walks. It moves along +z, keeps y at 0.5 on
		// the ground and faces 0 degrees.
		Poner(ai, "tiempo", 800);
		Poner(ai, "tiempo2", 500);
		bicho.transform.position = new Vector3(0, 0.5f, 0);
		bicho.transform.rotation = Quaternion.identity;
		Host.Frames(10);
		Assert.True(ai.Walk && ai.anim.GetBool("Walk"));
		Assert.True(bicho.transform.position.z > 0.3f);
		Assert.Equal(0.5f, bicho.transform.position.y); // it stands on the ground
		Assert.Equal(0f, bicho.transform.rotation.eulerAngles.y);
		// A wall ahead, with its near face at z = 3.5, and a box on the left spanning x = -1.05 to
		// -0.55 stop its forward move. In one frame it turns 18 degrees to the right.
		GameObject pared = Caja("Pared", new Vector3(0, 0, 4));
		pared.transform.localScale = new Vector3(10, 100, 1);
		Caja("Izquierda", new Vector3(-0.8f, 0, 0)).transform.localScale = new Vector3(0.5f, 100, 10);
		float z = bicho.transform.position.z;
		Host.Frame();
		Assert.Equal(z, bicho.transform.position.z);
		Assert.Equal(18f, bicho.transform.rotation.eulerAngles.y, 3); // turns right, away from the wall on its left
		// With tiempo at 100 it stops walking.
		Poner(ai, "tiempo", 100);
		Host.Frame();
		Assert.False(ai.Walk || ai.anim.GetBool("Walk"));

		// In an 8 x 8 pen with 3 m walls it keeps to the ground and the pen for 2 minutes.
		Object.Destroy(pared);
		// Walls 1 unit thick centred at 15.5 and 24.5 on x and z leave an inside from 16 to 24 on
		// each axis. The AI starts at (17, 0.5, 17).
		foreach (Vector3 centro in new[] { new Vector3(24.5f, 1.5f, 20), new Vector3(15.5f, 1.5f, 20) })
			Caja("Valla", centro).transform.localScale = new Vector3(1, 3, 10);
		foreach (Vector3 centro in new[] { new Vector3(20, 1.5f, 24.5f), new Vector3(20, 1.5f, 15.5f) })
			Caja("Valla", centro).transform.localScale = new Vector3(10, 3, 1);
		bicho.transform.position = new Vector3(17, 0.5f, 17);
		Poner(ai, "tiempo", 800);
		Host.Seconds(120);
		Vector3 p = bicho.transform.position;
		Assert.True(p != new Vector3(17, 0.5f, 17) && p.y == 0.5f && p.x > 16 && p.x < 24 && p.z > 16 && p.z < 24, p.ToString()); // it walked, and stayed in

		// The spawner, with a limit of 2 and a 1 second timer, parents each new animal to itself.
		// There is one after 1.1 seconds and two after 5 more.
		generar_animales generador = new GameObject("Generador").AddComponent<generar_animales>();
		(generador.animal, generador.max_animals, generador.timer_spawnear) = (Host.Prefab(new GameObject("Conejo")).transform, 2, 1);
		Host.Seconds(1.1f);
		Assert.Equal(1, generador.transform.childCount);
		Host.Seconds(5);
		Assert.Equal(2, generador.transform.childCount);
	}

	[Fact]
	public void SaludBalasYAgujeros()
	{
		GameObject otro = new GameObject("Otro");
		Salud s = new GameObject("Barril").AddComponent<Salud>();
		// At Vida 0, a Salud with DestruirOtro destroys that other object and keeps its own.
		// Without DestruirOtro the object itself is destroyed.
		s.DestruirOtro = otro;
		Salud sola = new GameObject("Caja").AddComponent<Salud>();
		Host.Frame();
		Assert.True(otro && sola);
		s.Vida = sola.Vida = 0;
		Host.Frame();
		Assert.False(otro || sola);
		Assert.True(s);

		MoveBullet bala = new GameObject("Bala").AddComponent<MoveBullet>();
		// A bullet turned 90 degrees moves along +x, covering 10 units in 10 frames.
		bala.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frames(10);
		Assert.Equal(new Vector3(10, 0, 0), bala.transform.position);
		GameObject agujero = new GameObject("Agujero");
		// Disappear on the child also removes its parent, between 3.9 and 4.2 seconds. The bullet
		// lasts until between 4.2 and 4.9 seconds.
		EscenaPrincipal.Objeto("Marca", agujero.transform).AddComponent<Disappear>().time = 1;
		Host.Seconds(3.9f);
		Assert.True(bala && agujero);
		Host.Seconds(0.3f);
		Assert.False(agujero);
		Assert.True(bala);
		Host.Seconds(0.7f);
		Assert.False(bala);
	}

	[Fact]
	public void TextoDeLoQueSeMira()
	{
		Principal();
		Transform jugador = GameObject.Find("FPSController").transform;
		jugador.rotation = Quaternion.Euler(0, 180, 0);
		Transform cam = GameObject.Find("FPSController/FirstPersonCharacter").transform;
		Text texto = En<Text>("FPSController/FirstPersonCharacter/Canvas/Panel/Text");
		// Boxes placed three units in front of the turned camera are what the look-at text
		// reports.
		Vector3 delante = cam.position + cam.forward * 3;
		Caja("Creditos", delante);
		Host.Frame();
		Assert.Equal("Credito\n [?]", texto.text);
		// The e key picks up the credits box, bringing the total to between 100 and 200, and the
		// box is gone.
		Host.Frame("e");
		Host.Frame();
		Assert.InRange(En<Craftear>("Scripts").Creditos, 100, 200);
		Assert.Null(GameObject.Find("Creditos"));
		// A tree at half scale shows the growing text, and at full scale it shows its Salud.
		TalarArbol arbol = Caja("Arbol", delante, 0.5f).AddComponent<TalarArbol>();
		Host.Frame();
		Assert.Equal("Esta creciendo espera", texto.text);
		arbol.transform.localScale = Vector3.one;
		Host.Frame();
		Assert.Equal("Salud: [5]\nGolpea hasta talarlo", texto.text);
		Object.Destroy(arbol.gameObject);
		// A plain wall hides the panel. GameObject.Find returns only active objects, so null here
		// means hidden.
		Caja("Pared", delante);
		Host.Frames(2);
		Assert.Null(GameObject.Find("FPSController/FirstPersonCharacter/Canvas/Panel")); // a wall shows nothing
		Object.Destroy(GameObject.Find("Pared"));
		Caja("Roca", delante).AddComponent<PicarRoca>().Salud2 = 3;
		Host.Frames(2);
		Assert.Equal("Salud: [3]\nGolpea hasta picarlo", texto.text);
		// Looking 60 degrees up points the view away from the rock, and the panel hides.
		cam.localRotation = Quaternion.Euler(-60, 0, 0);
		Host.Frame();
		Assert.Null(GameObject.Find("FPSController/FirstPersonCharacter/Canvas/Panel"));
	}

	[Fact]
	public void PuertasVallaYLuz()
	{
		// The player stands inside all three 3-unit triggers at the origin.
		GameObject jugador = Jugador(Vector3.zero);
		AbrirCerarPuerta puerta = Caja("Puerta", Vector3.zero, 3, trigger: true).AddComponent<AbrirCerarPuerta>();
		AbrirPuertasValla valla = Caja("Valla", Vector3.zero, 3, trigger: true).AddComponent<AbrirPuertasValla>();
		(valla.PuertaIz, valla.PuertaDe) = (new GameObject("Iz").transform, new GameObject("De").transform);
		GameObject luz = Caja("Luz", Vector3.zero, 3, trigger: true);
		Light light = luz.AddComponent<Light>();
		luz.AddComponent<ApagarLuz>();
		Host.Frame();
		// Opened by button, after 100 frames the door is at 90 degrees and the gate halves at 270
		// and 90.
		puerta.Abrirboton();
		valla.Abrirboton();
		Host.Frames(100);
		Assert.Equal((90f, 270f, 90f), Angulos(puerta.transform, valla.PuertaIz, valla.PuertaDe));
		Assert.True(puerta.CanOpen && valla.CanOpen);
		// Inside the light trigger, each e press toggles the light.
		Host.Frame("e");
		Assert.False(light.enabled);
		Host.Frame("e");
		Assert.True(light.enabled);
		// Leaving the triggers closes both doors within 101 frames, and e outside does nothing.
		jugador.transform.position = new Vector3(10, 0, 0);
		Host.Frames(101);
		Assert.Equal((0f, 0f, 0f), Angulos(puerta.transform, valla.PuertaIz, valla.PuertaDe));
		Host.Frame("e");
		Assert.True(light.enabled); // outside the trigger the key does nothing
		// Entering and leaving again without opening keeps both at 0.
		jugador.transform.position = Vector3.zero;
		Host.Frame();
		jugador.transform.position = new Vector3(10, 0, 0);
		Host.Frames(101);
		Assert.Equal((0f, 0f, 0f), Angulos(puerta.transform, valla.PuertaIz, valla.PuertaDe)); // closed doors stay closed
	}

	static (float, float, float) Angulos(params Transform[] t) =>
		(Redondo(t[0]), Redondo(t[1]), Redondo(t[2]));
	/// <summary>
	/// Rounding can turn an angle just under 360 into 360, so the % 360 maps it to 0.
	/// </summary>
	static float Redondo(Transform t) => (float)System.Math.Round(t.rotation.eulerAngles.y, 2) % 360;

	[Fact]
	public void MenuDeLaTienda()
	{
		GameObject jugador = Jugador(new Vector3(10, 0, 0));
		ComprarANpc npc = Caja("Tendero", Vector3.zero, 3, trigger: true).AddComponent<ComprarANpc>();
		npc.Actmenu = new GameObject("Menu");
		npc.Actmenu.SetActive(false);
		// The cursor starts locked. Entering the shop trigger shows the menu and frees the cursor,
		// and leaving hides the menu and locks the cursor again.
		Cursor.lockState = CursorLockMode.Locked;
		jugador.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Equal((true, CursorLockMode.None, true), (npc.Actmenu.activeSelf, Cursor.lockState, Cursor.visible));
		jugador.transform.position = new Vector3(10, 0, 0);
		Host.Frame();
		Assert.Equal((false, CursorLockMode.Locked, false), (npc.Actmenu.activeSelf, Cursor.lockState, Cursor.visible));
	}

	[Fact]
	public void CollidersQueSeTraspasan()
	{
		GameObject cristal = Caja("Cristal", new Vector3(0, 0, 3), 2, trigger: true);
		// Only Jugador, named in Transforms, keeps the crystal solid. Other bodies entering the
		// trigger move it to layer 2, which raycasts skip by default.
		cristal.AddComponent<TraspasarColliders>().Transforms = new[] { "Jugador" };
		// The ground touches the crystal but has no Rigidbody, so no trigger message comes and the
		// layer stays 0.
		Caja("Suelo", new Vector3(0, -1, 0)).transform.localScale = new Vector3(20, 1, 20);
		Host.Frame();
		Assert.Equal(0, cristal.layer); // the ground has no body: it sends no trigger message
		GameObject otro = Caja("Roca", new Vector3(0, 0, 3.5f), 0.5f);
		otro.AddComponent<Rigidbody>();
		Host.Frame();
		Assert.Equal(2, cristal.layer);
		Assert.True(Physics.Raycast(new Ray(Vector3.zero, Vector3.forward), out RaycastHit hit, 10));
		Assert.Equal("Roca", hit.collider.name); // the ray passes through
		otro.transform.position = new Vector3(0, 0, 20);
		// With the rock moved away, the player's CharacterController enters the trigger. The layer
		// returns to 0 and the ray stops at the crystal.
		Jugador(new Vector3(0, 0, 3.5f));
		Host.Frames(2);
		Assert.Equal(0, cristal.layer);
		Assert.True(Physics.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit, 10));
		Assert.Equal("Cristal", hit.collider.name);
	}

	[Fact]
	public void CifrasDeLaBarra()
	{
		StatusBarra barra = new GameObject("Barra").AddComponent<StatusBarra>();
		// PegarTamanhoBarra gives 30 / 120 = 0.25, and PegarPorcentagemBarra scales that by 100 to
		// 25.
		Assert.Equal((0.25f, 25), (barra.PegarTamanhoBarra(30, 120), barra.PegarPorcentagemBarra(30, 120, 100)));
	}
}
