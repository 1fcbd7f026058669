/*
 * Builds the playable scene in code. Construir first puts the manager scripts on one object and
 * fills the item catalogue from Items, using prefabs made by Item. It then sets the slot layout
 * and inventory keys, and creates the HUD, the player with its camera and pistol, the look-at
 * panel, the drag icon, a floor and four loose items. Objeto and Texto are the helpers every step
 * uses to make named objects. Program calls Construir once before the first frame and later
 * compares slot colours with SlotActivo to mark the chosen hotbar slot.
 */
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The main scene as the Unity scene holds it, built in code: which object holds which component and
/// which fields are set. Art is blank: each item's icon is an empty sprite with the item's name.
/// </summary>
public static class EscenaPrincipal
{
	/// <summary>Index = item id. Cocinar names 19, 25 and 26; tools and weapons do not stack.</summary>
	public static readonly string[] Items = {
		"Vacio", "Madera", "Piedra", "Metal", "Cristal", "Cargador", "Flecha", "Hacha", "Pico", "Lanza",
		"Pistola", "Arco", "Agua", "Manzana", "Pared", "Cofre", "Fogata", "Cuerda", "Tela", "CarneCruda",
		"Hueso", "Piel", "Venda", "Botiquin", "Antorcha", "Sal", "CarneSalada" };

	/// <summary>
	/// Program marks a hotbar slot with "&gt;" only when its colour equals SlotActivo, so
	/// ProceduralSlots is given this same value by the reflection write in Construir.
	/// </summary>
	public static readonly Color SlotActivo = new Color(1, 0.8f, 0), SlotInactivo = Color.white;

	/// <summary>
	/// The parent is set before localPosition, so posicion is relative to padre; with no parent it
	/// is a world position, and by default it is the origin.
	/// </summary>
	public static GameObject Objeto(string nombre, Transform padre = null, Vector3 posicion = default)
	{
		GameObject g = new GameObject(nombre);
		if (padre != null) g.transform.parent = padre;
		g.transform.localPosition = posicion;
		return g;
	}

	/// <summary>
	/// Returns the Text component, not the object; callers reach the object through its gameObject.
	/// </summary>
	public static Text Texto(string nombre, Transform padre) => Objeto(nombre, padre).AddComponent<Text>();

	/// <summary>The item's prefab: Name, Stacks, a small collider and a body, as dropped items need.</summary>
	public static GameObject Item(string nombre, int stack, Vector3 posicion)
	{
		GameObject g = Objeto(nombre, null, posicion);
		// At 0.3 scale, the default unit BoxCollider added below becomes a 0.3-wide box.
		g.transform.localScale = Vector3.one * 0.3f;
		g.AddComponent<Name>().name = nombre;
		g.AddComponent<Stacks>().Stack = stack;
		g.AddComponent<BoxCollider>();
		g.AddComponent<Rigidbody>();
		return g;
	}

	/// <summary>
	/// Each call adds a whole new set of objects. The Scripts object comes first because later
	/// steps read Objetos, ProceduralSlots, Craftear and JugadorBD2 from it.
	/// </summary>
	public static void Construir()
	{
		GameObject scripts = Objeto("Scripts");
		scripts.tag = "Scripts";
		InventarioManager inv = scripts.AddComponent<InventarioManager>();
		scripts.AddComponent<Craftear>();
		scripts.AddComponent<GuardarDatos>();
		ControlEstadoSurpevivencia estado = scripts.AddComponent<ControlEstadoSurpevivencia>();
		scripts.AddComponent<PosicionDelJugador>();
		scripts.AddComponent<CambiarCalidad>().GraficosActual = 3;
		scripts.AddComponent<BloquearCursor>();

		// Objetos is not added here by name, so this relies on it already being on the Scripts
		// object after the additions above.
		Objetos objetos = scripts.GetComponent<Objetos>();
		for (int i = 0; i < Items.Length; i++)
		{
			// Ids 7 to 11 (Hacha, Pico, Lanza, Pistola, Arco) count as tools. For example, id 10
			// gets a prefab with Stacks 0, sePuedeStackear false and maxStack 0, while id 1
			// (Madera) gets Stacks 1 and maxStack 10.
			bool herramienta = i >= 7 && i <= 11;
			// Prefab takes the new object out of the scene, so it exists only as a template that
			// Instantiate copies.
			GameObject prefab = Host.Prefab(Item(Items[i], herramienta ? 0 : 1, Vector3.zero));
			objetos.objeto.Add(new Objetos.Objeto { nombre = Items[i], icono = new Sprite { name = Items[i] }, prefab = prefab,
				sePuedeStackear = !herramienta, maxStack = herramienta ? 0 : 10 });
		}

		ProceduralSlots slots = scripts.GetComponent<ProceduralSlots>();
		slots.cantidadDeSlots = 9;
		slots.tamaño = 50;
		slots.alturaSlots = 10;
		slots.offsetIcono = 5;
		slots.desactivarIconoVacio = true;
		slots.filasMochila = 3;
		slots.columnasMochila = 4;
		slots.tamañoSlotsMochila = new Vector2(50, 50);
		slots.slotMochilaSeparacion = new Vector2(5, 5);
		// The colour field is not public, so it is written by reflection; if the field's name
		// changes, GetField returns null and this line throws.
		typeof(ProceduralSlots).GetField("color", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(slots,
			new ProceduralSlots.Colores { slotActivo = SlotActivo, slotInactivo = SlotInactivo });

		inv.distanciaRecoger = 2;
		inv.teclaObtenerObjeto = KeyCode.E;
		inv.teclaQuitarObjeto = KeyCode.Q;
		inv.teclaAbrirMochila = KeyCode.Tab;
		inv.teclaQuitarStackCompleto = KeyCode.LeftShift;
		inv.autoEncontrarCamara = inv.autoEncontrarJugador = true;
		inv.usarRuedaDelMouse = inv.usarTeclasNumericas = true;
		inv.recogerSonido = new AudioClip { name = "Recoger" };
		inv.cambiarSlotSonido = new AudioClip { name = "CambiarSlot" };

		// HUD: credits, ammo and the three bars (health, thirst, hunger).
		GameObject hud = Objeto("HUD");
		hud.AddComponent<Canvas>();
		scripts.GetComponent<Craftear>().Creditos = 100;
		scripts.GetComponent<Craftear>().CreditosText = Texto("CreditosText", hud.transform);
		estado.PS_BAR = Objeto("PS_BAR", hud.transform);
		estado.SE_BAR = Objeto("SE_BAR", hud.transform);
		estado.HA_BAR = Objeto("HA_BAR", hud.transform);
		foreach (GameObject barra in new[] { estado.PS_BAR, estado.SE_BAR, estado.HA_BAR }) barra.AddComponent<Image>();
		// The ids 12 and 13 must match the indices of Agua and Manzana in Items; each entry points
		// at the bar it refills.
		inv.ItemsUsables = new[] {
			new InventarioManager.itemsUsables { Nombre = "Agua", iD = 12, UiBarra = estado.SE_BAR, Cantidad = 0.3f },
			new InventarioManager.itemsUsables { Nombre = "Manzana", iD = 13, UiBarra = estado.HA_BAR, Cantidad = 0.3f } };

		// The player, its camera looking a little down, the pistol and the look-at panel.
		GameObject jugador = Objeto("FPSController", null, new Vector3(0, 1, 0));
		// Program looks up the text panel by the path
		// FPSController/FirstPersonCharacter/Canvas/Panel/Text, so these object names must stay as
		// they are.
		jugador.tag = "Player";
		jugador.transform.localScale = new Vector3(1, 2, 1);
		jugador.AddComponent<FirstPersonController>();
		jugador.AddComponent<CharacterController>();
		GameObject camara = Objeto("FirstPersonCharacter", jugador.transform, new Vector3(0, 0.3f, 0));
		camara.tag = "MainCamera";
		camara.transform.localRotation = Quaternion.Euler(20, 0, 0);
		camara.AddComponent<Camera>();
		camara.AddComponent<DepthOfFieldDeprecated>();

		GameObject pistola = Objeto("PistolaM9", camara.transform, new Vector3(0.3f, -0.2f, 0.5f));
		Shoot shoot = Objeto("PorDondeSaleLaBala", pistola.transform, new Vector3(0, 0, 0.2f)).AddComponent<Shoot>();
		shoot.gameObject.AddComponent<AudioSource>();
		shoot.Anim = pistola.AddComponent<Animator>();
		shoot.InventarioObjetos = scripts.GetComponent<JugadorBD2>();
		// 5 is the index of Cargador in Items.
		shoot.CargadoresIdInventario = 5;
		shoot.MunicionText = Texto("MunicionText", hud.transform);
		shoot.bullet = Objeto("Bala");
		shoot.bullet.AddComponent<MoveBullet>();
		// These prefabs are made after their children and components are added, because Prefab
		// moves the whole hierarchy out of the scene.
		Host.Prefab(shoot.bullet);
		shoot.bulletHole = Objeto("Agujero");
		Objeto("Marca", shoot.bulletHole.transform).AddComponent<Disappear>();
		Host.Prefab(shoot.bulletHole);
		// iD 10 matches Pistola in Items, and the entry points at the pistol object under the
		// camera.
		inv.ArmasUsables = new[] { new InventarioManager.Armas { Nombre = "Pistola", iD = 10, Objeto = pistola } };

		GameObject canvas = Objeto("Canvas", camara.transform);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<InfoItemsRay>();
		GameObject panel = Objeto("Panel", canvas.transform);
		panel.AddComponent<Image>();
		Texto("Text", panel.transform);

		// The shared drag icon of the chest and backpack menus.
		GameObject drag = Objeto("Drag");
		drag.AddComponent<Canvas>();
		GameObject dragImage = Objeto("DragImage", drag.transform);
		dragImage.AddComponent<Image>();
		dragImage.AddComponent<CanvasGroup>();
		// The drag icon reads items from the same catalogue filled above.
		dragImage.AddComponent<DragInfo>().Objeto = objetos;

		GameObject suelo = Objeto("Suelo", null, new Vector3(0, -0.5f, 0));
		// The unit box, scaled to 1 high and centred at y -0.5, has its top face at y 0.
		suelo.transform.localScale = new Vector3(100, 1, 100);
		suelo.AddComponent<BoxCollider>();

		// A few items on the line of sight, nearest first.
		Vector3 ojo = camara.transform.position, mira = camara.transform.forward;
		// These positions read the camera's position and forward after its 20-degree tilt, so the
		// items sit 1.0, 1.3, 1.6 and 1.9 along the downward view, each closer than the
		// distanciaRecoger of 2.
		Item("Madera", 3, ojo + mira * 1.0f);
		Item("Madera", 2, ojo + mira * 1.3f);
		Item("Hacha", 0, ojo + mira * 1.6f);
		Item("Manzana", 2, ojo + mira * 1.9f);
	}
}
