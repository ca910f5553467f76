/*
 * Keeps the last awoken instance in Static and plays clickSound through its AudioSource.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Static;
	public AudioClip clickSound;

	void Awake()
	{
		Static = this;
	}

	public void PlayClickSound()
	{
		audio.PlayOneShot(clickSound);
	}
}
