/*
 * Plays a clip repeatedly, waiting a delay of 15 to 30 seconds, drawn once in Awake, before each
 * play.
 */
using UnityEngine;

public class SonidoDeFondo : MonoBehaviour {

	public AudioSource source;
	public AudioClip clip;

	private float frecuencia;

	private void Awake()
	{
		source = GetComponent<AudioSource> ();
		frecuencia = Random.Range (15, 30f);
		source.clip = clip;
		source.Stop ();
		Invoke ("PlayAudio", frecuencia);
	}

	public void PlayAudio()
	{
	source.Play();
		Invoke ("PlayAudio", frecuencia);
}
}
