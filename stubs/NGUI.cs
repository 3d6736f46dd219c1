// Stand-in for the NGUI widgets that the scripts use: a label's text and colour, a sprite's fill
// and the typewriter effect. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class TypewriterEffect : MonoBehaviour { }
