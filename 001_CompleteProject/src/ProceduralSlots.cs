/*
 * Builds an inventory UI at runtime and keeps it in step with item data every frame. Start creates
 * a screen-space canvas with three parts: a centred row of hotbar slots, a backpack panel with a
 * grid of slots, and one shared drag image. It records each slot, icon and count text in parallel
 * lists. Each Update, SlotsUI reads item IDs and counts from JugadorBD2, looks up icons in Objetos
 * and recolours the row by InventarioManager.numSlot; Update then shows or hides the backpack
 * panel. Start must run before Update, since both read the lists and the cached InventarioManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProceduralSlots : MonoBehaviour {
	
	[Header("Slots")]
	public int cantidadDeSlots;
	/// <summary>
	/// Copy of cantidadDeSlots taken in Start; DebugInUpdate restores the count from it so live
	/// repositioning matches the number of slots actually built.
	/// </summary>
	int startSlots;
	public float alturaSlots;
	/// <summary>
	/// Side length of each hotbar slot; positions read it back through rect.width, so it is also
	/// the horizontal step between slots.
	/// </summary>
	[Range(10,75)]
	public float tamaño;

	[Header("Iconos")]
	[Range(5,20)]
	public float offsetIcono;
	public bool desactivarIconoVacio;
	public bool iconoOutline;
	/// <summary>
	/// Offset of the count text from the bottom-right corner of its slot: moved left by X and up by
	/// Y.
	/// </summary>
	public float separacionDelSlotX;
	public float separacionDelSlotY;
	public Font fuenteDelTexto;

	[HideInInspector]
	public bool debugInUpdate;
	InventarioManager inventario;
	JugadorBD2 jugadorBD;
	Objetos objetosBD;

	[Header("Mochila")]
	public int filasMochila;
	public int columnasMochila;
	public float alturaMochila;

	/// <summary>
	/// Colours applied by SlotsUI: the hotbar slot equal to InventarioManager.numSlot uses the
	/// Activo entries, other hotbar slots the Inactivo ones, and backpack slots always the Activo
	/// ones.
	/// </summary>
	[System.Serializable]
	public class Colores
	{
		public Color slotActivo = Color.white;
		public Color slotInactivo = Color.white;
		public Color iconoActivo = Color.white;
		public Color iconoInactivo = Color.white;
		public Color textActivo = Color.white;
		public Color textInactivo = Color.white;
		public Color mochilaFondo = Color.white;
		public Color objetoArrastrado = Color.white;
	}
	[SerializeField]
	Colores color;

	public bool slotOutline = true;

	[HeaderAttribute("Texto Stackear")]
	public float tamañoTranform = 10;
	public int tamañoDeLetra = 14;
	public bool textOutline = true;

	/// <summary>
	/// Edge insets of the backpack panel, which stretches over the whole canvas: offsetFondoMin
	/// moves the bottom-left corner inward, and offsetFondoMax, negated in Start, moves the
	/// top-right corner inward.
	/// </summary>
	public Vector2 offsetFondoMin = new Vector2();
	public Vector2 offsetFondoMax = new Vector2();

	/// <summary>
	/// Centre of the backpack grid, the size of each backpack slot, and the extra gap added between
	/// columns (x) and rows (y).
	/// </summary>
	public Vector2 positionSlotsMochila = new Vector2();
	public Vector2 tamañoSlotsMochila = new Vector2();
	public Vector2 slotMochilaSeparacion = new Vector2();

	/// <summary>
	/// Parallel lists filled in creation order, so index j in slotList, iconoList and textList is
	/// hotbar slot j, matching SlotInfo.numSlot and JugadorBD2.objetos[j]; textList is filled only
	/// when stacking is on.
	/// </summary>
	[HideInInspector]
	public List<Image> slotList = new List<Image>();
	[HideInInspector]
	public List<Image> iconoList = new List<Image>();
	[HideInInspector]
	public List<Text> textList = new List<Text>();

	/// <summary>
	/// Backpack counterparts, indexed row by row as column + columnasMochila * row, matching
	/// JugadorBD2.objetosMochila.
	/// </summary>
	[HideInInspector]
	public List<Image> slotMochilaList = new List<Image>();
	[HideInInspector]
	public List<Image> iconoMochilaList = new List<Image>();
	[HideInInspector]
	public List<Text> textMochilaList = new List<Text>();
	/// <summary>
	/// The single drag image shared by every slot; SlotsUI sets its sprite from its ItemID.
	/// </summary>
	[HideInInspector]
	public DragInfo1 itemBeingDrag;


	/// <summary>
	/// Builds the whole hierarchy once. Each Instantiate(new GameObject()) leaves the
	/// uninstantiated template behind under Unity's default name while the clone is renamed, which
	/// is why DestruirGameObjectsVacios runs at the end.
	/// </summary>
	void Start () 
	{
		startSlots = cantidadDeSlots;
		inventario = GetComponent<InventarioManager>();
		jugadorBD = GetComponent<JugadorBD2>();
		objetosBD = GetComponent<Objetos>();
		//--------------------------------------------------------------------
		//CREA EL CANVAS
		GameObject canvas = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
		canvas.name = "Inventario";
		Canvas CV = canvas.AddComponent<Canvas>();
		CanvasScaler canvScaler = canvas.AddComponent<CanvasScaler>();
		canvas.AddComponent<GraphicRaycaster>();
		CanvasGroup CGDrag = canvas.AddComponent<CanvasGroup>();
		CGDrag.blocksRaycasts = false;

		CV.renderMode = RenderMode.ScreenSpaceOverlay;
		canvScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// Reference resolution is the screen size at startup, so the scale factor starts at 1 and
		// later resolution changes scale the UI by an even blend of width and height.
		canvScaler.referenceResolution = new Vector2(Screen.width, Screen.height);
		canvScaler.matchWidthOrHeight = 0.5f;
		CGDrag.blocksRaycasts = true;
		//--------------------------------------------------------------------

		GameObject SlotsContainer = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
		SlotsContainer.name = "Slots Container";
		SlotsContainer.transform.parent = canvas.transform;

		GameObject MochilaContainer = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
		MochilaContainer.name = "Mochila Container";
		MochilaContainer.transform.parent = canvas.transform;
		RectTransform RTMC = MochilaContainer.AddComponent<RectTransform>();
		RTMC.anchorMin = new Vector2(0,0);
		RTMC.anchorMax = new Vector2(1,1);
		RTMC.localPosition = new Vector2(0f,alturaMochila);
		RTMC.offsetMin = offsetFondoMin;
		RTMC.offsetMax = -offsetFondoMax;
		Image MCPanelFondo = MochilaContainer.AddComponent<Image>();
		MCPanelFondo.color = color.mochilaFondo;

		//CREA LAS IMAGENES INDIVIDUALES

		GameObject DragIconObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
		DragIconObj.transform.parent = canvas.transform;
		DragIconObj.name = "DragImage";
		Image DragImage = DragIconObj.AddComponent<Image>();
		RectTransform imgRTDrag = DragIconObj.GetComponent<RectTransform>();
		imgRTDrag.sizeDelta = new Vector2(tamaño,tamaño);
		imgRTDrag.anchorMin = new Vector2(0.5f,0);
		imgRTDrag.anchorMax = new Vector2(0.5f,0);
		// Every slot receives this object as SlotInfo.itemBeingDrag, so all hotbar and backpack
		// slots share one drag image.
		DragIconObj.AddComponent<DragInfo1>();
		DragIconObj.AddComponent<CanvasGroup>();
		itemBeingDrag = DragIconObj.GetComponent<DragInfo1>();
		itemBeingDrag.GetComponent<Image>().color = color.objetoArrastrado;

		for (int j = 0; j < cantidadDeSlots; j++)
		{
			GameObject imgObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
			imgObj.name = "Slot" + j;
			imgObj.transform.parent = SlotsContainer.transform;
			Image slotImage = imgObj.AddComponent<Image>();
			RectTransform imgRT = imgObj.GetComponent<RectTransform>();
			imgRT.sizeDelta = new Vector2(tamaño,tamaño);
			imgRT.anchorMin = new Vector2(0.5f,0);
			imgRT.anchorMax = new Vector2(0.5f,0);

			//Para cuando la cantidad de slots es par
			if (EsPar(cantidadDeSlots) == true)
			{
				// Slot j's x is Screen.width/2 - w*(n - (j + n/2 + k)), with integer n/2 and k = 1
				// for even n or 1.5 for odd, so each j moves one width right. With n = 4 and w =
				// 50 the factors are 1, 0, -1, -2, giving W/2-50, W/2, W/2+50, W/2+100; with n = 3
				// they are 0.5, -0.5, -1.5. The y sets the slot alturaSlots plus half a width
				// above the bottom.
				imgRT.position = new Vector2(Screen.width / 2 - imgRT.rect.width * 
					(cantidadDeSlots - (j + (cantidadDeSlots / 2) + 1f)), alturaSlots + imgRT.rect.width / 2);
			}
			else
			{
				imgRT.position = new Vector2(Screen.width / 2 - imgRT.rect.width * 
					(cantidadDeSlots - (j + (cantidadDeSlots / 2) + 1.5f)), alturaSlots + imgRT.rect.width / 2);
			}
			GameObject icnObj = Instantiate(new GameObject(),Vector3.zero, Quaternion.identity) as GameObject;

			if (slotOutline == true)
				imgObj.AddComponent<Outline>();

			icnObj.transform.parent = imgObj.transform;
			icnObj.name = "Icono" + j;

			if (iconoOutline == true)
				icnObj.AddComponent<Outline>();
			
			Image iconImage = icnObj.AddComponent<Image>();
			RectTransform icnRT = icnObj.GetComponent<RectTransform>();
			icnRT.anchorMin = new Vector2(0f,0f);
			icnRT.anchorMax = new Vector2(1f,1f);
			icnRT.localPosition = new Vector2(0f, 0f);
			// Stretches the icon over its slot, inset by offsetIcono on each side.
			icnRT.offsetMin = new Vector2(offsetIcono, offsetIcono);
			icnRT.offsetMax = new Vector2(-offsetIcono, -offsetIcono);

			//AGREGAR SCRIPTS
			SlotInfo Sinfo = imgObj.gameObject.AddComponent<SlotInfo>();
			icnObj.AddComponent<DragManager1>();
			Sinfo.itemBeingDrag = DragIconObj;
			Sinfo.tipoInv = (int)TipoInventario.Jugador;
			icnObj.AddComponent<CanvasGroup>();
			Button btn = icnObj.AddComponent<Button>();
			btn.transition = Selectable.Transition.None;

			Sinfo.numSlot = j;
				
			slotList.Add(slotImage);
			iconoList.Add(iconImage);

			// Count text exists only when InventarioManager.stackearObjs is set; SlotsUI checks
			// the same flag before touching textList, which otherwise stays empty.
			if (inventario.stackearObjs)
			{
				GameObject textObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
				textObj.transform.parent = imgObj.transform;
				textObj.name = "Text" + j;
				Text text = textObj.AddComponent<Text>();
				RectTransform TR = text.GetComponent<RectTransform>();

				if (textOutline == true)
					textObj.AddComponent<Outline>();

				TR.anchorMin = new Vector2(1,0);
				TR.anchorMax = new Vector2(1,0);
				TR.sizeDelta = new Vector2(tamañoTranform,tamañoTranform);
				// With stacking on, the slot's pivot also becomes its bottom-right corner, set
				// after the slot has been positioned.
				imgRT.pivot = new Vector2(1,0);
				TR.localPosition = new Vector2(-separacionDelSlotX, separacionDelSlotY);
				text.font = fuenteDelTexto;
				text.alignment = TextAnchor.LowerRight;
				text.horizontalOverflow = HorizontalWrapMode.Overflow;
				text.fontSize = tamañoDeLetra;
				// Placeholder until SlotsUI writes the real count on the first Update.
				text.text = "00";
				textList.Add(text);
			}
		}//Fin del for
		//_---------------------------------------------------------------------
		for (int i = 0; i < filasMochila; i++)
		{
			for (int j = 0; j < columnasMochila; j++)
			{
				GameObject imgObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
				imgObj.name = "Slot" + (j+(columnasMochila*i));
				imgObj.transform.parent = MochilaContainer.transform;
				Image slotImage = imgObj.AddComponent<Image>();
				RectTransform imgRT = imgObj.GetComponent<RectTransform>();
				imgRT.sizeDelta = tamañoSlotsMochila;
				imgRT.anchorMin = new Vector2(0.5f,0.5f);
				imgRT.anchorMax = new Vector2(0.5f,0.5f);

				//Para cuando la cantidad de slots es par
				if (EsPar(columnasMochila) == true)
				{
					// Same centring formula as the hotbar, in the panel's local space around
					// positionSlotsMochila.x, with a step of slot width plus
					// slotMochilaSeparacion.x.
					imgRT.localPosition = new Vector2(
						positionSlotsMochila.x - (imgRT.rect.width + slotMochilaSeparacion.x) * 
						(columnasMochila - (j + (columnasMochila / 2) + 1f)), imgRT.localPosition.y);
				}
				else
				{
					imgRT.localPosition = new Vector2(
						positionSlotsMochila.x - (imgRT.rect.width + slotMochilaSeparacion.x) * 
						(columnasMochila - (j + (columnasMochila / 2) + 1.5f)), imgRT.localPosition.y);
				}

				if (EsPar(filasMochila) == true)
				{
					// Rows go downward: y = positionSlotsMochila.y + step * (rows - (i + rows/2 +
					// k)), with a step of slot width plus slotMochilaSeparacion.y. With 2 rows,
					// row 0 sits at positionSlotsMochila.y and row 1 one step below.
					imgRT.localPosition = new Vector2(imgRT.localPosition.x, 
						positionSlotsMochila.y + (imgRT.rect.width + slotMochilaSeparacion.y) *
					 	(filasMochila - (i + (filasMochila / 2) + 1)));
				}
				else
				{
					imgRT.localPosition = new Vector2(imgRT.localPosition.x, 
						positionSlotsMochila.y	+ (imgRT.rect.width + slotMochilaSeparacion.y) *
						(filasMochila - (i + (filasMochila / 2) + 1.5f)));
				}

				GameObject icnObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
				
				if (slotOutline == true)
					imgObj.AddComponent<Outline>();
				
				icnObj.transform.parent = imgObj.transform;
				icnObj.name = "Icono" + (j+(columnasMochila*i));

				if (iconoOutline == true)
					icnObj.AddComponent<Outline>();

				Image iconImage = icnObj.AddComponent<Image>();
				RectTransform icnRT = icnObj.GetComponent<RectTransform>();
				icnRT.anchorMin = new Vector2(0f,0f);
				icnRT.anchorMax = new Vector2(1f,1f);
				icnRT.localPosition = new Vector2(0f, 0f);
				icnRT.offsetMin = new Vector2(offsetIcono, offsetIcono);
				icnRT.offsetMax = new Vector2(-offsetIcono, -offsetIcono);

				//AGREGAR SCRIPTS
				SlotInfo Sinfo = imgObj.gameObject.AddComponent<SlotInfo>();
				icnObj.AddComponent<DragManager1>();
				Sinfo.itemBeingDrag = DragIconObj;
				// Marks these as backpack slots; numSlot takes the row-by-row index.
				Sinfo.tipoInv = (int)TipoInventario.Mochila;
				icnObj.AddComponent<CanvasGroup>();
				Button btn = icnObj.AddComponent<Button>();
				btn.transition = Selectable.Transition.None;

				Sinfo.numSlot = (j + (columnasMochila * i));

				slotMochilaList.Add(slotImage);
				iconoMochilaList.Add(iconImage);

				if (inventario.stackearObjs)
				{
					GameObject textObj = Instantiate(new GameObject(), Vector3.zero, Quaternion.identity) as GameObject;
					textObj.transform.parent = imgObj.transform;
					textObj.name = "Text" + j;
					Text text = textObj.AddComponent<Text>();
					RectTransform TR = text.GetComponent<RectTransform>();

					if (textOutline == true)
						textObj.AddComponent<Outline>();

					TR.anchorMin = new Vector2(1,0);
					TR.anchorMax = new Vector2(1,0);
					TR.sizeDelta = new Vector2(tamañoTranform,tamañoTranform);
					imgRT.pivot = new Vector2(1,0);
					TR.localPosition = new Vector2(-separacionDelSlotX, separacionDelSlotY);
					text.font = fuenteDelTexto;
					text.alignment = TextAnchor.LowerRight;
					text.horizontalOverflow = HorizontalWrapMode.Overflow;
					text.fontSize = tamañoDeLetra;
					text.text = "00";
					textMochilaList.Add(text);
				}
			}//Fin del SEGUNDO for
		}//Fin del PRIMER for
		//_---------------------------------------------------------------------
		DestruirGameObjectsVacios();
	}

	/// <summary>
	/// Refreshes sprites, counts and colours every frame and optionally re-lays out the slots. It
	/// then sets the backpack panel, the parent of the first backpack slot, active to match
	/// mochilaTrigger.
	/// </summary>
	void Update ()
	{
		SlotsUI();
		if (debugInUpdate == true)
		{
			DebugInUpdate();
		}

		// Needs at least one backpack slot: with zero rows or columns, slotMochilaList[0] throws.
		slotMochilaList[0].transform.parent.gameObject.SetActive(GetComponent<InventarioManager>().mochilaTrigger);
	}

	//Es para reposicionar los sltos en tiempo real.

	public void DebugInUpdate()
	{
		// Resets the count so parity and centring match the slots built in Start, whatever the
		// inspector now holds. Sizes and positions are re-read from the current fields, so they
		// can be tweaked while playing.
		cantidadDeSlots = startSlots;

		for (int j = 0; j < slotList.Count; j++)
		{
			RectTransform imgRT = slotList[j].GetComponent<RectTransform>();
			imgRT.sizeDelta = new Vector2(tamaño,tamaño);
			imgRT.anchorMin = new Vector2(0.5f,0);
			imgRT.anchorMax = new Vector2(0.5f,0);

			//Para cuando la cantidad de slots es par
			if (EsPar(cantidadDeSlots) == true)
			{
				imgRT.position = new Vector2(Screen.width / 2 - imgRT.rect.width * 
					(cantidadDeSlots - (j + (cantidadDeSlots / 2) + 1f)), alturaSlots + imgRT.rect.width / 2);
			}
			else
			{
				imgRT.position = new Vector2(Screen.width / 2 - imgRT.rect.width * 
					(cantidadDeSlots - (j + (cantidadDeSlots / 2) + 1.5f)), alturaSlots + imgRT.rect.width / 2);
			}
		}//Fin del For

		// Indexes slotMochilaList with the current filasMochila and columnasMochila, so these must
		// not exceed the values used in Start or the index runs past the list.
		for (int i = 0; i < filasMochila; i++)
		{
			for (int j = 0; j < columnasMochila; j++)
			{
				RectTransform imgRT = slotMochilaList[j + (columnasMochila * i)].GetComponent<RectTransform>();
				imgRT.sizeDelta = tamañoSlotsMochila;
				imgRT.anchorMin = new Vector2(0.5f,0.5f);
				imgRT.anchorMax = new Vector2(0.5f,0.5f);

				//Para cuando la cantidad de slots es par
				if (EsPar(columnasMochila) == true)
				{
					imgRT.localPosition = new Vector2(
						positionSlotsMochila.x - (imgRT.rect.width + slotMochilaSeparacion.x) * 
						(columnasMochila - (j + (columnasMochila / 2) + 1f)), imgRT.localPosition.y);
				}
				else
				{
					imgRT.localPosition = new Vector2(
						positionSlotsMochila.x - (imgRT.rect.width + slotMochilaSeparacion.x) * 
						(columnasMochila - (j + (columnasMochila / 2) + 1.5f)), imgRT.localPosition.y);
				}

				if (EsPar(filasMochila) == true)
				{
					imgRT.localPosition = new Vector2(imgRT.localPosition.x, 
						positionSlotsMochila.y + (imgRT.rect.width + slotMochilaSeparacion.y) *
						(filasMochila - (i + (filasMochila / 2) + 1)));
				}
				else
				{
					imgRT.localPosition = new Vector2(imgRT.localPosition.x, 
						positionSlotsMochila.y	+ (imgRT.rect.width + slotMochilaSeparacion.y) *
						(filasMochila - (i + (filasMochila / 2) + 1.5f)));
				}
			}
		}//FIN DEL SEGUNDO FOR

	}//Fin del Debug

	/// <summary>
	/// True when cantidad is even, including 0 and negative even numbers; -3 % 2 is -1 in C#, so
	/// odd negatives give false.
	/// </summary>
	public bool EsPar(int cantidad)
	{
		bool resultado = false;
		if (cantidad % 2 == 0)
		{
			resultado = true;
		}
		else
		{
			resultado = false;
		}
		return resultado;
	}//Fin del método

	/// <summary>
	/// Removes the templates left by each Instantiate(new GameObject()) in Start, which keep
	/// Unity's default name while the clones are renamed. It matches by exact name across every
	/// active GameObject, so any other object with that name is destroyed too. Destroy takes effect
	/// at the end of the frame.
	/// </summary>
	public void DestruirGameObjectsVacios()
	{
		GameObject[] allObjects = FindObjectsOfType<GameObject>();
		foreach (GameObject go in allObjects)
		{
			if (go.name == "New Game Object")
			{
				Destroy(go);
			}
		}
	}

	/// <summary>
	/// Each icon shows the icon of Objetos.objeto at the item's iD, so iD indexes the item
	/// database. JugadorBD2.objetos and objetosMochila must have at least as many entries as the
	/// icon lists, and iD 0 is treated as empty.
	/// </summary>
	public void SlotsUI()
	{
		//Actualizar iconos de los slots
		for (int i = 0; i < iconoList.Count; i++)
		{
			// These GetComponent lookups reach the same components on this object as the fields
			// cached in Start.
			iconoList[i].sprite = GetComponent<Objetos>().objeto[GetComponent<JugadorBD2>().objetos[i].iD].icono;

			if (inventario.stackearObjs)
				textList[i].text = GetComponent<JugadorBD2>().objetos[i].cantidadSlot.ToString();
		}

		//Actualizar los sprites de la mochila
		for (int j = 0; j < iconoMochilaList.Count; j++)
		{
			iconoMochilaList[j].sprite = GetComponent<Objetos>().objeto[GetComponent<JugadorBD2>().objetosMochila[j].iD].icono;
			
			if (inventario.stackearObjs)
				textMochilaList[j].text = GetComponent<JugadorBD2>().objetosMochila[j].cantidadSlot.ToString();
		}

		for (int x = 0; x < iconoList.Count; x++)
		{
			// Only the hotbar slot whose index equals InventarioManager.numSlot gets the active
			// colours.
			if (x == inventario.numSlot)
			{
				slotList[x].color = color.slotActivo;
				iconoList[x].color = color.iconoActivo;

				if (inventario.stackearObjs)
					textList[x].color = color.textActivo;
			}
			else
			{
				slotList[x].color = color.slotInactivo;
				iconoList[x].color = color.iconoInactivo;
				
				if (inventario.stackearObjs)
					textList[x].color = color.textInactivo;
			}
		}

		for (int y = 0; y < iconoMochilaList.Count; y++)
		{
			slotMochilaList[y].color = color.slotActivo;
			iconoMochilaList[y].color = color.iconoActivo;
			
			if (inventario.stackearObjs)
				textMochilaList[y].color = color.textActivo;
		}

		for (int z = 0; z < iconoList.Count; z++)
		{
			if (inventario.stackearObjs)
			{
				// The count is hidden for empty slots (iD 0) and for items whose sePuedeStackear
				// is false; a stackable item with cantidadSlot 5 shows 5.
				if (!objetosBD.objeto[jugadorBD.objetos[z].iD].sePuedeStackear || jugadorBD.objetos[z].iD == 0)
				{
					textList[z].enabled = false;
				}
				else
				{
					textList[z].enabled = true;
				}
			}//cierra el stackearObj booleano

			// With desactivarIconoVacio off, the icon's enabled state is left as it is, so an
			// empty slot shows the sprite of item 0.
			if (desactivarIconoVacio == true)
			{
				if (jugadorBD.objetos[z].iD == 0)
				{
					iconoList[z].enabled = false;
				}
				else
				{
					iconoList[z].enabled = true;
				}
			}
		}

		for (int af = 0; af < iconoMochilaList.Count; af++)
		{
			if (inventario.stackearObjs)
			{
				if (!objetosBD.objeto[jugadorBD.objetosMochila[af].iD].sePuedeStackear || jugadorBD.objetosMochila[af].iD == 0)
				{
					textMochilaList[af].enabled = false;
				}
				else
				{
					textMochilaList[af].enabled = true;
				}
			}//cierra el stackearObj booleano
			
			if (desactivarIconoVacio == true)
			{
				if (jugadorBD.objetosMochila[af].iD == 0)
				{
					iconoMochilaList[af].enabled = false;
				}
				else
				{
					iconoMochilaList[af].enabled = true;
				}
			}
		}

		//Actualizar la imagen de arrastre
		itemBeingDrag.GetComponent<Image>().sprite = GetComponent<Objetos>().objeto[itemBeingDrag.GetComponent<DragInfo1>().ItemID].icono;
	}//Fin del método
}//Fin de la clase
