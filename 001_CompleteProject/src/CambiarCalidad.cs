/*
 * Sets the project's quality level. Each public method applies a fixed level and records it in
 * GraficosActual. Update reapplies the recorded level every frame, so editing GraficosActual
 * directly also takes effect.
 */
using UnityEngine;

public class CambiarCalidad : MonoBehaviour {

	public int GraficosActual;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		QualitySettings.SetQualityLevel(GraficosActual);
	}

	public void GraficosMuyBajos(){
		QualitySettings.SetQualityLevel (0);
		GraficosActual = 0;
	}public void GraficosBajos(){
		QualitySettings.SetQualityLevel (1);
		GraficosActual = 1;
	}
	public void GraficosNormal(){
		QualitySettings.SetQualityLevel (3);
		GraficosActual = 3;
	}
	public void GraficosBuenos(){
		QualitySettings.SetQualityLevel (4);
		GraficosActual = 4;
	}
	public void GraficosFantasticos(){
		QualitySettings.SetQualityLevel (5);
		GraficosActual = 5;
	}
}
