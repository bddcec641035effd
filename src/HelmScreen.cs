/// <summary>
/// The helm shop. The flags tell it how it was reached.
/// </summary>
public class HelmScreen : UIBaseScreen
{
	public static bool forceCenterOnSpecificHelm;
	public static bool comingFromHelmetCustomizationPopup;
}
