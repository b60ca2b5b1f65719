/*
 * Holds one named animation and cuts its sprite sheet into equal cells. Each cell is copied into
 * its own Texture2D frame, which GetFrame returns by index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class SpriteAnimation
{
	public string name = string.Empty;
	public Texture2D spriteSheet;
	public Texture2D[] sprites;
	public int cellWidth = 100;
	public int cellHeight = 100;
	public int frames;
	public bool loaded;

	public virtual int Load()
	{
		if(spriteSheet == null)
		{
			Builtins.print("No sheet present, cannot load");
			loaded = false;
			return -1;
		}
		else
		{
			// Integer division drops partial cells: a 512 by 256 sheet with 100-pixel cells gives
			// 5 by 2 cells, so 10 frames.
			int sheetWidth = spriteSheet.width / cellWidth;
			int sheetHeight = spriteSheet.height / cellHeight;
			frames = sheetWidth * sheetHeight;
			sprites = new Texture2D[frames];
			int counter = 0;
			Color[] pixels = null;
			// Columns form the outer loop, so a frame's index is x * sheetHeight + y. GetPixels
			// counts y from the bottom, so frame 0 is the bottom-left cell.
			for(int x = 0; x < sheetWidth; x++)
			{
				for(int y = 0; y < sheetHeight; y++)
				{
					sprites[counter] = new Texture2D(cellWidth, cellHeight);
					pixels = spriteSheet.GetPixels(x * cellWidth, y * cellHeight, cellWidth, cellHeight);
					sprites[counter].SetPixels(pixels);
					sprites[counter].Apply();
					counter++;
				}
			}
			loaded = true;
			return 0;
		}
	}

	public virtual SpriteAnimation Clone()
	{
		SpriteAnimation s = new SpriteAnimation();
		s.name = name;
		s.spriteSheet = spriteSheet;
		// Only references are copied, so clones share the same sheet and frame textures.
		s.sprites = sprites;
		s.cellWidth = cellWidth;
		s.cellHeight = cellHeight;
		s.frames = frames;
		s.loaded = loaded;
		return s;
	}

	public virtual Texture2D GetFrame(object curFrame)
	{
		return sprites[RuntimeServices.UnboxInt32(curFrame)];
	}
}
