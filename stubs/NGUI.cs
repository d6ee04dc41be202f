// Stand-in for the NGUI widgets the scripts set: a label's text and a filled sprite's fill. A sliced
// sprite is sized through its transform's scale.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIFilledSprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class UISlicedSprite : MonoBehaviour { }
