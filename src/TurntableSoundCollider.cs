/*
 * Plays the whoosh_0 sound whenever a 2D collider tagged SoundCollider enters this object's
 * trigger.
 */
using UnityEngine;

public class TurntableSoundCollider : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "SoundCollider")
        {
            PlaySoundManager.Instance.PlayAudio("whoosh_0");
        }
    }
}
