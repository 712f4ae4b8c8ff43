// Stand-in for 2D Toolkit's sprite: only its colour, nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}
