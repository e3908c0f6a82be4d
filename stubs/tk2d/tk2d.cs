// Stand-in for the 2D Toolkit add-on: the sprite animator, the clipped sprite, and the UI manager
// that drives the project's tk2dUITime as 2D Toolkit's own manager does.
using System;
using System.Reflection;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	// Where the current clip is, in seconds.
	public float clipTime;

	public virtual void LateUpdate() { UpdateAnimation(Time.deltaTime); }

	public void UpdateAnimation(float deltaTime) { clipTime += deltaTime; }
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dUIManager : MonoBehaviour
{
	// The project's tk2dUITime lives in the game's scripts, which this library cannot name; its
	// Update is looked up once.
	MethodInfo uiTimeUpdate;

	void Start()
	{
		Type t = Engine.FindType("tk2dUITime");
		t.GetMethod("Init").Invoke(null, null);
		uiTimeUpdate = t.GetMethod("Update");
	}

	void Update() { uiTimeUpdate.Invoke(null, null); }
}
