/*
 * Publishes the latest instance and its PoolPrefab component during Awake.
 */
using UnityEngine;

public class PoolManager : MonoBehaviour {
	public static PoolManager instance;
	public PoolPrefab poolPrefab;
	// Use this for initialization
	void Awake () {
		instance = this;
		poolPrefab = GetComponent<PoolPrefab>();
	}
}
