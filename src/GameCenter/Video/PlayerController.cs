// Stand-in for the game-center library's video player: Play prints "[PlayerController] Play".
using UnityEngine;

namespace GameCenter.Video
{
    /// <summary>
    /// The game-center video player. Instance is set when a player object wakes; with none in the
    /// scene it stays null and callers skip Play.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public static PlayerController Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void Play()
        {
            Debug.Log("[PlayerController] Play");
        }
    }
}
