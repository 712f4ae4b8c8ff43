/*
 * Fades a UIWidget's alpha, or else a tk2dSprite's colour alpha, from minValue up to maxValue,
 * holds it for peakDuration, then fades back to minValue. Update advances this small state machine
 * only while the level generator is unpaused and fadeActive is set. Enabling the component calls
 * ResetFade, which restarts the cycle from fading in.
 */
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

	UIWidget widget;
	tk2dSprite sprite;

	void Start ()
	{
		widget = GetComponent<UIWidget>();
		if (!widget)
		{
			sprite = GetComponent<tk2dSprite>();
		}

		// Speeds are alpha units per second: a range of 1 over 0.5s gives 2 per second. They are
		// computed once, so later changes to the limits or durations have no effect.
		fadeInSpeed = (maxValue - minValue) / fadeInDuration;
		fadeOutSpeed = (maxValue - minValue) / fadeOutDuration;

		if (widget)
		{
			widget.alpha = minValue;
		}
		else if (sprite)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, minValue);
		}
	}

	void Update ()
	{
		if (!LevelGenerator.Instance.paused && fadeActive)
		{

			switch (state) {
				case AlphaState.FadingIn:
					var fCurrentValue = 0f;

					if (widget)
					{
						widget.alpha += fadeInSpeed * Time.deltaTime;
						fCurrentValue = widget.alpha;
					}
					else if (sprite)
					{
						fCurrentValue = sprite.color.a + fadeInSpeed * Time.deltaTime;
						sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, fCurrentValue);
					}

					// Overshoot past maxValue is clamped before the hold begins.
					if (fCurrentValue >= maxValue) {
						if (widget)
						{
							widget.alpha = maxValue;
						}
						else if (sprite)
						{
							sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, maxValue);
						}

						state = AlphaState.AtMax;
						stateTimer = peakDuration;
					}
					break;
				case AlphaState.AtMax:
					// Counts down the peakDuration loaded on reaching the peak.
					stateTimer -= Time.deltaTime;
					if (stateTimer <= 0.0f) {
						state = AlphaState.FadingOut;
					}
					break;
				case AlphaState.FadingOut:
					fCurrentValue = 0f;

					if (widget)
					{
						widget.alpha -= fadeOutSpeed * Time.deltaTime;
						fCurrentValue = widget.alpha;
					}
					else if (sprite)
					{
						fCurrentValue = sprite.color.a - fadeOutSpeed * Time.deltaTime;
						sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, fCurrentValue);
					}

					// The state stays FadingOut and re-clamps at minValue every frame, so each
					// ResetFade runs the cycle once.
					if (fCurrentValue <= minValue) {
						if (widget)
						{
							widget.alpha = minValue;
						}
						else if (sprite)
						{
							sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, minValue);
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

	void OnEnable()
	{
		ResetFade();
	}
}
