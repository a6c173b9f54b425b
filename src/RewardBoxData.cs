/*
 * MonoBehaviour with empty Start and Update, so it adds no behavior.
 */
using UnityEngine;

public class RewardBoxData : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}
}
