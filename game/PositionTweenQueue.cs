using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the tutorial's text display: plays its slides one after another with the display's
/// TweenPosition; each new slide sets the label, the character sprite and the close button. A click
/// on the display reaches the tutorial.
/// </summary>
public class PositionTweenQueue : MonoBehaviour
{
	public UILabel label;
	public UISprite characterSprite;
	public GameObject closeButton;

	private class Slide
	{
		public Vector3 from, to;
		public string text, spriteName;
		public bool displayCloseButton, keepText;
	}

	private Queue<Slide> queue = new Queue<Slide>();
	private TweenPosition tween;

	void Awake()
	{
		tween = GetComponent<TweenPosition>();
	}

	public void AddToQueueAndPlay(Vector2 from, Vector2 to, string text, string spriteName, bool displayCloseButton)
	{
		Add(new Slide { from = from, to = to, text = text, spriteName = spriteName, displayCloseButton = displayCloseButton });
	}

	/// <summary>
	/// A slide that keeps what the display shows, such as sliding it away.
	/// </summary>
	public void AddToQueueAndPlay(Vector2 from, Vector2 to, bool keepText)
	{
		Add(new Slide { from = from, to = to, keepText = keepText });
	}

	private void Add(Slide slide)
	{
		queue.Enqueue(slide);
		if (!tween.enabled)
			PlayNext();
	}

	void Update()
	{
		if (!tween.enabled && queue.Count > 0)
			PlayNext();
	}

	private void PlayNext()
	{
		Slide slide = queue.Dequeue();
		if (!slide.keepText)
		{
			label.text = slide.text ?? "";
			characterSprite.spriteName = slide.spriteName;
			closeButton.SetActiveRecursively(slide.displayCloseButton);
		}
		tween.from = slide.from;
		tween.to = slide.to;
		tween.Play(true);
		tween.Reset();
	}

	void OnClick()
	{
		Tutorial.TextTopDisplayLabelClicked();
	}
}
