// Stand-in for Unity's UI and event system types that the game's scripts use: Text, Image, Button.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}
