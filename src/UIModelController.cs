using UnityEngine;

/// <summary>
/// Holds the 3D models that the interface shows.
/// </summary>
public class UIModelController : MonoBehaviour
{
	public static UIModelController Instance;

	/// <summary>
	/// The object under the 3D camera that holds the customization popup's models.
	/// </summary>
	public GameObject TutorialPopupAnchor;

	private void Awake()
	{
		Instance = this;
	}
}
