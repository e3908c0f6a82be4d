/*
 * Advances sprite animation in LateUpdate using tk2dUITime's delta instead of Time.deltaTime.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
    public override void LateUpdate()
    {
        UpdateAnimation(tk2dUITime.deltaTime);
        return;
    }
}
