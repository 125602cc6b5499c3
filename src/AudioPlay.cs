/*
 * Plays the hit clip at full volume on every 2D collision.
 */
using UnityEngine;

public class AudioPlay : MonoBehaviour {

	public AudioClip hit;

	void OnCollisionEnter2D()
{
    audio.PlayOneShot(hit, 1);
	}
}
