/*
 * Component that carries a single stack count on its object.
 */
using UnityEngine;
using System.Collections;

public class Stacks : MonoBehaviour {
	public int Stack;
}
