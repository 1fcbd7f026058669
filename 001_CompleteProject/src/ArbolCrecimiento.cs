/*
 * Grows a tree evenly each frame until its x scale reaches 1, then switches on the TalarArbol
 * component of the same object.
 */
using UnityEngine;

public class ArbolCrecimiento : MonoBehaviour {

    public float VelocidadDeCrecimiento;
    public float ArbolTamañoActualX;
    public float ArbolTamañoActualY;
    public float ArbolTamañoActualZ;
    TalarArbol ScriptTalarArbol;
	
    // Use this for initialization
    void Start () {
        ScriptTalarArbol = GetComponent<TalarArbol>();
        // Growth starts from whatever scale the object was placed with.
        ArbolTamañoActualX = transform.localScale.x;
        ArbolTamañoActualY = transform.localScale.y;
        ArbolTamañoActualZ = transform.localScale.z;
    }
	
	// Update is called once per frame
	void Update () {
        // Applied before this frame's growth, so the shown size lags the stored values by one
        // frame.
        transform.localScale = new Vector3(ArbolTamañoActualX, ArbolTamañoActualY, ArbolTamañoActualZ);

        if (ArbolTamañoActualX < 1)
        {
            // Only x is tested, so y and z just grow in step; at speed 0.5 a tree starting at 0.2
            // reaches 1 in about 1.6 seconds.
            ArbolTamañoActualX += VelocidadDeCrecimiento * Time.deltaTime;
            ArbolTamañoActualY += VelocidadDeCrecimiento * Time.deltaTime;
            ArbolTamañoActualZ += VelocidadDeCrecimiento * Time.deltaTime;
        }
        if (ArbolTamañoActualX >= 1) {
            // enabled is this component's own flag, true while Update runs, so this turns
            // TalarArbol on every frame once grown.
            ScriptTalarArbol.enabled = enabled;
       }
    }
}
