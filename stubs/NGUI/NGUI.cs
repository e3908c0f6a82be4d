// Stand-in for the NGUI menu add-on: widgets, labels, sprites, textures, text inputs, the scroll
// view and the atlas. Nothing is drawn; the values are kept for the scripts and the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public int fontSize = 20;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIGeometry
{
	public List<Vector3> verts = new List<Vector3>();
}

public class UITexture : UIWidget
{
	public Rect uvRect = new Rect(0, 0, 1, 1);
	public UIGeometry geometry = new UIGeometry();
}

public class UIInput : MonoBehaviour
{
	string current = string.Empty;
	// NGUI's caret is made when the input is selected for typing; nothing selects it here.
	public UITexture mCaret;
	// The change listeners that the scene wires; a new value calls each.
	public List<Action> onChange = new List<Action>();

	public string value
	{
		get { return current; }
		set
		{
			if (current == (value ?? string.Empty)) return;
			current = value ?? string.Empty;
			foreach (Action a in onChange.ToArray()) a();
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public void MoveRelative(Vector3 relative) { transform.localPosition = transform.localPosition + relative; }
}

public class UISpriteData
{
	public string name;
	public UISpriteData(string name) { this.name = name; }
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData s in spriteList) if (s.name == name) return s;
		return null;
	}
}
