// Stand-in for TPSprite, a sprite animation asset not of this project: it keeps the frame shown.
using UnityEngine;

public class TPSprite : MonoBehaviour { public TPAnimation anim = new(); }

public class TPAnimation
{
    public int currentFrame;
    public void GoToAndStop(int frame) => currentFrame = frame;
}
