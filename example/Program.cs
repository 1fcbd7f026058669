using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the main scene and plays it. Each line read is one frame holding the keys named on
/// it, separated by commas ("e", "2", "q, left shift", "tab", "f2"; "rueda+" / "rueda-" turn the mouse
/// wheel); after each frame it prints what the screen shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		EscenaPrincipal.Construir();
		Host.Frame();
		Imprimir("inicio");
		for (string linea; (linea = Console.ReadLine()) != null;)
		{
			string[] teclas = linea.Split(',').Select(t => t.Trim()).Where(t => t != "").ToArray();
			if (teclas.Contains("rueda+") || teclas.Contains("rueda-")) Host.Scroll(teclas.Contains("rueda+") ? 1 : -1);
			else Host.Frame(teclas);
			Imprimir(linea);
		}
	}

	static string Slot(Image slot, Image icono, Text texto, bool barra) =>
		(barra && slot.color == EscenaPrincipal.SlotActivo ? ">" : " ") + "[" + (icono.enabled && icono.sprite != null ? icono.sprite.name : "")
		+ (texto.enabled ? " " + texto.text : "") + "]";

	static void Imprimir(string linea)
	{
		ProceduralSlots ui = GameObject.Find("Scripts").GetComponent<ProceduralSlots>();
		Console.WriteLine("== " + linea);
		Console.WriteLine("Barra:   " + string.Concat(ui.slotList.Select((s, i) => Slot(s, ui.iconoList[i], ui.textList[i], true))));
		if (ui.slotMochilaList[0].transform.parent.gameObject.activeSelf)
			Console.WriteLine("Mochila: " + string.Concat(ui.slotMochilaList.Select((s, i) => Slot(s, ui.iconoMochilaList[i], ui.textMochilaList[i], false))));
		GameObject mira = GameObject.Find("FPSController/FirstPersonCharacter/Canvas/Panel/Text");
		if (mira != null) Console.WriteLine("Mira:    " + mira.GetComponent<Text>().text.Replace("\n", " "));
		Console.WriteLine("Pantalla: " + GameObject.Find("HUD/CreditosText").GetComponent<Text>().text
			+ "  " + GameObject.Find("HUD/MunicionText").GetComponent<Text>().text
			+ "  cursor " + (Cursor.visible ? "libre" : "bloqueado"));
	}
}
