/*
 * Destroys its object immediately in the first frame its AudioSource is not playing.
 */
using UnityEngine;

public class KillTimerAudio : MonoBehaviour {
	
	public object source ;
	
	public void Start () {
		source = GetComponent("AudioSource");
	}

	public void Update () {
		if(!((AudioSource)source).isPlaying)
			DestroyImmediate(this.gameObject);
	}
}
