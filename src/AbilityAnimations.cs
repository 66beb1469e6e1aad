/*
 * Empty component: its Start and Update hooks run but do nothing.
 */
using UnityEngine;

public class AbilityAnimations : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
