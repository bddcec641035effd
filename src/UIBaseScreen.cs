using UnityEngine;

/// <summary>
/// A screen or popup that UIScreenController opens by its object's name. Whoever opens it
/// activates its object first.
/// </summary>
public class UIBaseScreen : MonoBehaviour
{
	public virtual void Show()
	{
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
