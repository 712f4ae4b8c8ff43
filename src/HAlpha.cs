using UnityEngine;

public class HAlpha : MonoBehaviour {
	private enum AlphaState
	{
		FadingIn,
		FadingOut,
		AtMax,
		AtMin,
	}

	AlphaState state;
	public float minValue = 0.0f;
	public float maxValue = 1.0f;
	float stateTimer = 0.0f;
	float fadeInSpeed = 1.0f;
	float fadeOutSpeed = 1.0f;
	public float fadeInDuration = 0.5f;
	public float fadeOutDuration = 0.5f;
	public float peakDuration = 2.0f;
	public bool fadeActive = false;

	UIWidget mat;
	tk2dSprite mat2;

	void Start ()
	{
		// A UIWidget takes priority, and tk2dSprite is looked up only when there is none. An
		// object with neither is never changed.
		mat = GetComponent<UIWidget>();
		if (!mat)
		{
			mat2 = GetComponent<tk2dSprite>();
		}

		fadeInSpeed = (maxValue - minValue) / fadeInDuration;
		fadeOutSpeed = (maxValue - minValue) / fadeOutDuration;

		var fCurrentValue = minValue;
		
		if (mat)
		{
			mat.alpha = fCurrentValue;
		}
		else if (mat2)
		{
			mat2.color = new Color(mat2.color.r, mat2.color.g, mat2.color.b, fCurrentValue);
		}
	}

	void Update ()
	{
		// Skipping the switch while paused freezes both the fade and the peak countdown where they
		// are.
		if (!LevelGenerator.Instance.paused && fadeActive)
		{

			switch (state) {
				case AlphaState.FadingIn:
					var fCurrentValue = 0f;

					if (mat)
					{
						mat.alpha += fadeInSpeed * Time.deltaTime;
						fCurrentValue = mat.alpha;
					}
					else if (mat2)
					{
						fCurrentValue = mat2.color.a + fadeInSpeed * Time.deltaTime;
						mat2.color = new Color(mat2.color.r, mat2.color.g, mat2.color.b, fCurrentValue);
					}

					// Snapping to exactly maxValue stops a long frame from overshooting the peak.
					if (fCurrentValue >= maxValue) {
						if (mat)
						{
							mat.alpha = maxValue;
						}
						else if (mat2)
						{
							mat2.color = new Color(mat2.color.r, mat2.color.g, mat2.color.b, maxValue);
						}

						state = AlphaState.AtMax;
						stateTimer = peakDuration;
					}
					break;
				case AlphaState.AtMax:
					stateTimer -= Time.deltaTime;
					if (stateTimer <= 0.0f) {
						state = AlphaState.FadingOut;
					}
					break;
				case AlphaState.FadingOut:
					fCurrentValue = 0f;

					if (mat)
					{
						mat.alpha -= fadeOutSpeed * Time.deltaTime;
						fCurrentValue = mat.alpha;
					}
					else if (mat2)
					{
						fCurrentValue = mat2.color.a - fadeOutSpeed * Time.deltaTime;
						mat2.color = new Color(mat2.color.r, mat2.color.g, mat2.color.b, fCurrentValue);
					}

					if (fCurrentValue <= minValue) {
						if (mat)
						{
							mat.alpha = minValue;
						}
						else if (mat2)
						{
							mat2.color = new Color(mat2.color.r, mat2.color.g, mat2.color.b, minValue);
						}
					}
					break;
			}
		}
	}

	public void ResetFade()
	{
		state = AlphaState.FadingIn;
		stateTimer = fadeInDuration;
		fadeActive = true;
	}

	/// <summary>
	/// OnEnable runs before Start, so on the first enable Start still sets the alpha to minValue.
	/// Later re-enables fade in from whatever alpha is left.
	/// </summary>
	void OnEnable()
	{
		ResetFade();
	}
}
