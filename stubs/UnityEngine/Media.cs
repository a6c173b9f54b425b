// Stand-in for Unity's art assets (Sprite, Texture, Texture2D, Font, AudioClip) and the renderer,
// canvas, canvas group, animator and audio components; they hold plain data and draw or play nothing.
using System;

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

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Takes the size from PNG data; other data is refused like an unreadable image.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
                return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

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

    public class ParticleSystemRenderer : Renderer { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
        public int renderOrder { get { return sortingOrder; } }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    // Play records the state asked for; nothing else animates.
    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            state = stateName;
        }
    }

    // Records what would be heard; produces no sound.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool mute;
        public AudioClip lastOneShot;
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { lastOneShot = clip; }
    }
}
