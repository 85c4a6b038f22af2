// Stand-in for 2D Toolkit (tk2d, Unikron Software): sprites, sprite collections and text meshes keep their state
// and draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<string> spriteNames = new List<string>(); // a sprite's id is its index here

	public int GetSpriteIdByName(string name)
	{
		return GetSpriteIdByName(name, 0);
	}

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		int id = spriteNames.IndexOf(name);
		return id < 0 ? defaultValue : id;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color;
	public bool useGradient;

	// builds the text's mesh in tk2d; the stand-in draws nothing
	public void Commit()
	{
	}
}
