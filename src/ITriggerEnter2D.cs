/*
 * Declares OnTriggerEnter2D, Unity's 2D trigger-enter message, as an interface member.
 */
using UnityEngine;

public interface ITriggerEnter2D
{
    void OnTriggerEnter2D(Collider2D collision);
}
