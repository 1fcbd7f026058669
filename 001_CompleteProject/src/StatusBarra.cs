/*
 * Turns a value over its maximum into a fraction, for example 30 of 120 gives 0.25, and with a
 * factor of 100 the rounded result is 25.
 */
using UnityEngine;

public class StatusBarra : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
	
	}

	public float PegarTamanhoBarra(float _minValor, float _maxValor){
		return _minValor / _maxValor;
	}

	public int PegarPorcentagemBarra(float _minValor, float _maxValor, int _fator){
		return Mathf.RoundToInt(PegarTamanhoBarra (_minValor, _maxValor) * _fator);
	}
}
