// Stand-in for NGUI's widgets (not NGUI): plain MonoBehaviours holding the fields the game sets; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISlider : MonoBehaviour {
	public float value;
}
