/*
 * Shows a popup about helm customization. Show fills titles, labels and sprite colors, then places
 * four 3D preview models, built from helmModelPrefab, theme1ModelPrefab, theme2ModelPrefab and
 * bothThemesModelPrefab, over the glow sprites of four UI containers. Each model is instantiated
 * once under UIModelController's TutorialPopupAnchor and reused: later shows reactivate it and
 * Hide deactivates it. Placement runs in a coroutine that waits for the end of the frame, maps the
 * glow sprite's position through the 2D camera to the screen and back into 3D space, then applies
 * a per-model offset, rotation and scale. OKClicked closes the popup and opens HelmScreen.
 */
using UnityEngine;
using System.Collections;

public class HelmetCustomizationPopup : UIBaseScreen
{
	[SerializeField]
	private UILabel title1;
	[SerializeField]
	private UILabel title2;

	[SerializeField]
	private UISprite container1;
	[SerializeField]
	private UISprite container1Arrow;
	[SerializeField]
	private UISprite container1Glow;
	
	[SerializeField]
	private UISprite container2;
	[SerializeField]
	private UISprite container2Footer;
	[SerializeField]
	private UILabel helm1Power;
	[SerializeField]
	private UISprite container2Arrow;
	[SerializeField]
	private UISprite container2Glow;

	[SerializeField]
	private UISprite container3;
    [SerializeField]
	private UISprite container3Footer;
	[SerializeField]
	private UILabel helm2Power;
	[SerializeField]
	private UISprite container3Arrow;
	[SerializeField]
	private UISprite container3Glow;

	[SerializeField]
	private UISprite container4;
	[SerializeField]
	private UISprite container4Glow;
	
	[SerializeField]
	private GameObject helmModelPrefab;
	[SerializeField]
	private GameObject theme1ModelPrefab;
	[SerializeField]
	private GameObject theme2ModelPrefab;
	[SerializeField]
	private GameObject bothThemesModelPrefab;

	[SerializeField]
	private UISprite[] lightRays;

	/// <summary>
	/// Created from the prefabs on the first Add3DModels call and null until then, so Hide must
	/// come after a Show.
	/// </summary>
	private GameObject _helmModel;
	private GameObject _bothThemesModel;
	private GameObject _theme1Model;
	private GameObject _theme2Model;	

	/// <summary>
	/// Per-model placement values. The offset is added to the local position after the model is
	/// moved onto its glow sprite, the rotation is Euler degrees applied as the local rotation, and
	/// the scale becomes the local scale.
	/// </summary>
	private static readonly Vector3 BOARD_MODEL_POSITION_OFFSET = new Vector3(0, 0, 0);
	private static readonly Vector3 BOARD_MODEL_ROTATION = new Vector3(35, -120, 49);
	private static readonly Vector3 BOARD_MODEL_SCALE = new Vector3(18, 18, 18);

	private static readonly Vector3 BOTH_THEMES_MODEL_POSITION_OFFSET = new Vector3(0, 11, 0);
	private static readonly Vector3 BOTH_THEMES_MODEL_ROTATION = new Vector3(22, -131, 30);
	private static readonly Vector3 BOTH_THEMES_MODEL_SCALE = new Vector3(29, 29, 29);

	private static readonly Vector3 THEME1_POSITION_OFFSET = new Vector3(0, 4, 0);
	private static readonly Vector3 THEME1_ROTATION = new Vector3(30, -133, 43);
	private static readonly Vector3 THEME1_SCALE = new Vector3(20, 20, 20);

	private static readonly Vector3 THEME2_POSITION_OFFSET = new Vector3(0, 4, 0);
	private static readonly Vector3 THEME2_ROTATION = new Vector3(31, -119, 45.5f);
	private static readonly Vector3 THEME2_SCALE = new Vector3(20, 20, 20);

	#region class methods
	
	/// <summary>
	/// Create-or-reactivate keeps one instance per prefab across repeated shows. All four placement
	/// coroutines started here resume at the end of the same frame.
	/// </summary>
	private void Add3DModels()
	{
		// :::::::::: target board tracker ::::::::::
		// apply a new 3D target board GameObject to the anchor as a child
		if(_helmModel != null)
		{
			_helmModel.SetActive(true);
		}
		else
		{
			_helmModel = NGUITools.AddChild(UIModelController.Instance.TutorialPopupAnchor, helmModelPrefab);
		}
		//use a common layer name between camera and target board
		_helmModel.layer = UIModelController.Instance.TutorialPopupAnchor.layer;

		PlaceModel(container1Glow.gameObject, _helmModel, BOARD_MODEL_POSITION_OFFSET, BOARD_MODEL_SCALE, BOARD_MODEL_ROTATION);

		if(_theme1Model != null)
		{
			_theme1Model.SetActive(true);
		}
		else
		{
			_theme1Model = NGUITools.AddChild(UIModelController.Instance.TutorialPopupAnchor, theme1ModelPrefab);
		}
		//use a common layer name between camera and target board
		SetLayerRecursively(_theme1Model.gameObject, UIModelController.Instance.TutorialPopupAnchor.layer);

		PlaceModel(container2Glow.gameObject, _theme1Model, THEME1_POSITION_OFFSET, THEME1_SCALE, THEME1_ROTATION);

		if(_theme2Model != null)
		{
			_theme2Model.SetActive(true);
		}
		else
		{
			_theme2Model = NGUITools.AddChild(UIModelController.Instance.TutorialPopupAnchor, theme2ModelPrefab);
		}
		//use a common layer name between camera and target board
		SetLayerRecursively(_theme2Model.gameObject, UIModelController.Instance.TutorialPopupAnchor.layer);
		
		PlaceModel(container3Glow.gameObject, _theme2Model, THEME2_POSITION_OFFSET, THEME2_SCALE, THEME2_ROTATION);

		if(_bothThemesModel != null)
		{
			_bothThemesModel.SetActive(true);
		}
		else
		{
			_bothThemesModel = NGUITools.AddChild(UIModelController.Instance.TutorialPopupAnchor, bothThemesModelPrefab);
		}
		//use a common layer name between camera and target board
		SetLayerRecursively(_bothThemesModel.gameObject, UIModelController.Instance.TutorialPopupAnchor.layer);
		
		PlaceModel(container4Glow.gameObject, _bothThemesModel, BOTH_THEMES_MODEL_POSITION_OFFSET, BOTH_THEMES_MODEL_SCALE, BOTH_THEMES_MODEL_ROTATION);
	}

	//need to wait for new frame and new draw before obtaining new screen coordinates for placing a new model
	private IEnumerator DelayPositioning(GameObject modelHost, GameObject modelToPosition, Vector3 offset, Vector3 scale, Vector3 rotation)
	{
		yield return new WaitForEndOfFrame();
		Vector3 trackerPos = modelHost.transform.position;
		
		// The glow sprite's world position goes through the 2D UI camera to pixel coordinates.
		Vector3 pixelPos = UIScreenController.Instance.Camera2DNormal.WorldToScreenPoint(trackerPos);
		// x and y are kept and z is set to 3, so the point converts back 3 world units in front of
		// Camera3D. Every model therefore sits at that depth, whatever the depth of its sprite.
		pixelPos = new Vector3(pixelPos.x, pixelPos.y, 3);
		
		// convert from screen x/y to 3D world space		
		Vector3 worldPos = UIScreenController.Instance.Camera3D.ScreenToWorldPoint(pixelPos);
		
		// now place the target board 
		ResetTransform(modelToPosition.transform, worldPos, offset, rotation, scale);
	}

	/// <summary>
	/// Deactivates the models instead of destroying them so the next Show reuses them. The
	/// references are only set by Show, so calling Hide first throws NullReferenceException.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		_helmModel.SetActive(false);
		_theme1Model.SetActive(false);
		_theme2Model.SetActive(false);
		_bothThemesModel.SetActive(false);
	}		

	/// <summary>
	/// Records that the popup has been shown and sets HelmScreen's static flags before the screen
	/// change, so they are already set when HelmScreen is pushed.
	/// </summary>
	public void OKClicked()
	{
		PlayerInfo.Instance.hasShownHelmetCustmoizationPopup = true;
		HelmScreen.forceCenterOnSpecificHelm = true;
		HelmScreen.comingFromHelmetCustomizationPopup = true;
		UIScreenController.Instance.ignoreLastPopupClosed = true;
		UIScreenController.Instance.ClosePopup(null);
		UIScreenController.Instance.PushScreen("HelmScreen");
	}
	
	/// <summary>
	/// Returns at once; the model moves when the coroutine resumes at the end of the current frame.
	/// </summary>
	public void PlaceModel(GameObject modelHost, GameObject modelToPosition, Vector3 offset, Vector3 scale, Vector3 rotation)
	{
		StartCoroutine(DelayPositioning(modelHost, modelToPosition, offset, scale, rotation));		
	}

	/// <summary>
	/// The world position is set first so the offset that follows is added in the parent's local
	/// space. Swapping the two lines would overwrite the offset.
	/// </summary>
	private void ResetTransform(Transform trans, Vector3 newPosition, Vector3 positionOffset, Vector3 newRotation, Vector3 newScale)
	{
		trans.position = newPosition;
		trans.localPosition += positionOffset;
		trans.localRotation = Quaternion.Euler(newRotation);
		trans.localScale = newScale;
	}
	
	/// <summary>
	/// Walks the hierarchy depth first, giving the layer to the object and to each descendant. A
	/// null object does nothing.
	/// </summary>
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (null != obj)
		{
			obj.layer = newLayer;
			
			foreach (Transform child in obj.transform)
			{
				if (null != child)
				{
					SetLayerRecursively(child.gameObject, newLayer);
				}
			}
		}
	}

	/// <summary>
	/// Text and colors are reapplied on every show before Add3DModels places the previews.
	/// </summary>
	public override void Show()
	{
		title1.text = Strings.Get(StringID.HOVERBOARD_CUSTOMIZATION_POPUP_TITLE1);
		title2.text = Strings.Get(StringID.HOVERBOARD_CUSTOMIZATION_POPUP_TITLE2);
	
		container1.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		container1Arrow.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		
		container2.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR;
		container2Footer.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		helm1Power.text = Strings.Get(StringID.HOVERBOARD_THEME_HERO_TELEPORT_TITLE);
		container2Arrow.color =GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		
		container3.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR;
		container3Footer.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		helm2Power.text = Strings.Get(StringID.HOVERBOARD_THEME_HERO_SUPER_JUMP_TITLE);
		container3Arrow.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR;
		
		container4.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR;

		// Each light ray gets the lighter container color.
		foreach(UISprite lightRay in lightRays)
		{
			lightRay.color = GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR_LIGHT;
		}

		// add the preview models on the stage above
		Add3DModels();
	}
	#endregion
}
