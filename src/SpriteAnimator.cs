/*
 * Plays a named animation from the shared SpriteManager by swapping the renderer's main texture
 * each frame, either looping or running once after PlayOnce. Load makes sure the manager's
 * animation has been cut and fetches its frame count. Update advances a fractional frame counter
 * by animSpeed frames per second.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SpriteAnimator : MonoBehaviour
{
	public SpriteManager spriteBatch;
	public Renderer target;
	public string aniName = string.Empty;
	public int frames;
	public int iCurFrame;
	public float curFrame;
	public int animSpeed = 30;
	public bool loaded;
	public bool playOnce;
	public bool playing;

	public virtual void Start()
	{
		// If this object has no renderer, it falls back to the first renderer among its children.
		if(GetComponent<Renderer>())
			target = GetComponent<Renderer>();
		else
			target = (Renderer)GetComponentInChildren(typeof(Renderer));
		spriteBatch = (SpriteManager)GameObject.FindWithTag("SpriteBatch").GetComponent("SpriteManager");
		Load();
		loaded = true;
	}

	public virtual void Update()
	{
		if(!loaded)
		{
			spriteBatch = (SpriteManager)GameObject.FindWithTag("SpriteBatch").GetComponent("SpriteManager");
			Load();
			loaded = true;
		}
		if(playOnce)
		{
			if(playing)
			{
				// At animSpeed 30 and a 0.02-second frame, curFrame grows by 0.6. A one-shot play
				// stops and rewinds to frame 0 once it reaches frames.
				curFrame += animSpeed * Time.deltaTime;
				if(!(curFrame < frames))
				{
					curFrame = 0;
					playing = false;
				}
			}
		}
		else
		{
			curFrame += animSpeed * Time.deltaTime;
			// The remainder keeps leftover progress: at frames 8, 8.4 becomes 0.4, and so does 16.4.
			if(!(curFrame < frames))
				curFrame %= frames;
		}
		iCurFrame = (int)Mathf.Floor(curFrame);
		// Renderer.material gives this renderer its own material copy, so other sprites sharing
		// the asset are not changed.
		target.material.SetTexture("_MainTex", GetFrame());
	}

	public virtual void Load()
	{
		spriteBatch = (SpriteManager)GameObject.FindWithTag("SpriteBatch").GetComponent("SpriteManager");
		// The manager's Start may not have cut the sheet yet, as Unity does not fix the order of Starts.
		if(!spriteBatch.GetAnimation(aniName).loaded)
			spriteBatch.GetAnimation(aniName).Load();
		frames = spriteBatch.GetAnimation(aniName).frames;
		loaded = true;
	}

	public virtual Texture2D GetFrame()
	{
		return spriteBatch.GetFrame(aniName, iCurFrame);
	}

	public virtual void PlayOnce()
	{
		playOnce = true;
		playing = true;
		curFrame = 0;
	}

	public virtual void Main()
	{
	}
}
