/*
 * Unity component whose OnApplicationPause handler receives the pause state without acting on it.
 */
using UnityEngine;

public class IronSourceLifecycle : MonoBehaviour {
  private void OnApplicationPause(bool isPaused) {
  }
}
