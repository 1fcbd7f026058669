/*
 * Tag names as compile-time constants, for use in tag comparisons.
 */
using UnityEngine;

public class TagsDone : MonoBehaviour {
	public const string Player = "Player";
	public const string Scripts = "Scripts";
	public const string Canvas = "Canvas";
}
