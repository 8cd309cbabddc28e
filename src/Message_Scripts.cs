using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message of the arena: a panel with a title and a text, or a short message that waits for the one before it
/// (arena_go.show_fast_message chains them through NextMessage).
/// </summary>
public class Message_Scripts : MonoBehaviour
{
	public Text t_message;
	public GameObject NextMessage;

	public void r_Start_mm(string title, string message)
	{
		t_message.text = "<color=orange>" + title + "</color>\n" + message;
		gameObject.SetActive(true);
	}

	// Called by the close button or at the end of the message's animation: the next message in turn shows.
	public void close_message()
	{
		if (NextMessage)
			NextMessage.SetActive(true);
		Destroy(gameObject);
	}
}
