// Stand-in for NGUI, the GUI plug-in: widgets that hold their values, and the button script that sends
// a message on a click. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;

	public void MarkAsChanged()
	{
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target == null ? gameObject : target).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
