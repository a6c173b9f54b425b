// Stand-in for Unity's art assets (Sprite, Texture, Texture2D, Font, AudioClip) and the renderer,
// canvas, canvas group, animator and audio components; they hold plain data and draw or play nothing.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture { }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size;
    }

    public class ParticleSystem : Component { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    // Play records the state asked for; nothing else animates.
    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) { state = stateName; }
    }

    // Records what would be heard; produces no sound.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool mute;
        public AudioClip lastOneShot;

        public void Play() { }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }
}
