using UnityEngine;

/// <summary>
/// A number drawn with the counter's digit sprites; text is what it shows.
/// </summary>
public class SpriteFont : MonoBehaviour
{
	public string text = "";

	public void SetText(string text)
	{
		this.text = text;
	}
}
