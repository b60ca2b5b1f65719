/*
 * Plays one-shot sounds and background music by cloning preset AudioSource objects. PlaySound
 * makes a new source at the given point for each call. StartBGM and RestartBGM clone bgmSettings
 * at the manager's position and play bgm, but only if a clip is set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class SoundManager : MonoBehaviour
{
	public AudioSource audioSettings;
	public AudioSource bgmSettings;
	public AudioClip bgm;
	public object bgmSource;

	public virtual void Start()
	{
		StartBGM();
	}

	public virtual void Update()
	{
	}

	public virtual void PlaySound(Vector3 p, AudioClip a)
	{
		AudioSource curSound = (AudioSource)UnityEngine.Object.Instantiate(audioSettings, p, Quaternion.identity);
		curSound.clip = a;
		curSound.Play();
	}

	public virtual void StartBGM()
	{
		if(bgm)
		{
			bgmSource = UnityEngine.Object.Instantiate(bgmSettings, transform.position, Quaternion.identity);
			RuntimeServices.SetProperty(bgmSource, "clip", bgm);
			UnityRuntimeServices.Invoke(bgmSource, "Play", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void RestartBGM()
	{
		// The previous music source's whole GameObject is destroyed before a new one is made, so a
		// restart does not stack two tracks.
		if(RuntimeServices.ToBool(bgmSource))
			UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(bgmSource, "gameObject"), typeof(UnityEngine.Object)));
		if(bgm)
		{
			bgmSource = UnityEngine.Object.Instantiate(bgmSettings, transform.position, Quaternion.identity);
			RuntimeServices.SetProperty(bgmSource, "clip", bgm);
			UnityRuntimeServices.Invoke(bgmSource, "Play", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void Main()
	{
	}
}
