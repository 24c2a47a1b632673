/*
 * The last to wake is Instance; PlayButtonClick puts _ButtonClick into _SoundSource, replacing its
 * clip, and plays it.
 */
using UnityEngine;

/// <summary>
/// Plays the UI sounds.
/// </summary>
public class SoundHanlder : MonoBehaviour {

	public static SoundHanlder Instance;

	public AudioSource _SoundSource;
	public AudioClip _ButtonClick;

	void Awake()
	{
		Instance = this;
	}

	public void PlayButtonClick()
	{
		_SoundSource.clip = _ButtonClick;
		_SoundSource.Play();
	}
}
