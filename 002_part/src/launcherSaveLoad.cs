/*
 * Copies its inspector marker and tag list into the shared static settings at Start, then loads
 * the quick save if its .dat file exists. F2 saves; F3 loads only while that file exists.
 */
using UnityEngine;
[System.Serializable]
public class launcherSaveLoad : customSaveLoad {
	
	public string marcadorClave = "#!!@#";
	public string[] tags = new string[] {"Player", "Respawn"};
	
	public bool MostrarGui = false;
	
	public virtual void Start() {
		// A tagged object carrying this component is found by GetComponent<customSaveLoad>, so the
		// empty customSave runs and its transform is not stored.
		Marcador = marcadorClave;
		Tags = tags;
		if (System.IO.Directory.Exists(Application.dataPath + "/Saves")) {
			if (System.IO.File.Exists(Application.dataPath + "/Saves/DatosObjetosGuardados.dat")) {
				quickLoad();
			}
		}
	}
	
	public virtual void Update() {
		if (Input.GetKeyDown(KeyCode.F2)) { quickSave(); }
		if (System.IO.File.Exists(Application.dataPath + "/Saves/DatosObjetosGuardados.dat")) {
			if (Input.GetKeyDown(KeyCode.F3)) { quickLoad(); }
		}
	}
	public virtual void Guardar() {
		quickSave();
	}
	public virtual void Cargar() {
		quickLoad();
	}
}
