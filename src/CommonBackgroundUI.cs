/*
 * Holds the child object whose layer CommonBackground sets alongside the root.
 */
using UnityEngine;

public class CommonBackgroundUI : MonoBehaviour {

	public GameObject Background;


}
