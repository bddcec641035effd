/*
 * Drives one theme button: it sets the icon and colors, turns on the gift and new bubbles, shows
 * an owned or selected circle, and reports its stored index to OnPress subscribers.
 */
using UnityEngine;


public class HelmetThemeButton : MonoBehaviour
{
    public delegate void OnPressEvent(int index);

    public enum ThemeState
    {
        NotOwned,
        OwnedAndInactive,
        OwnedAndActive
    }

    [SerializeField]
    private UISprite _background = null;

    [SerializeField]
    private UISprite _icon = null;

    [SerializeField]
    private GameObject giftBuble = null;

    [SerializeField]
    private GameObject newBuble = null;

    [SerializeField]
    private GameObject selectedCircle = null;

    [SerializeField]
    private GameObject ownedCircle = null;

    public int ThemeIndex
    {
        get { return _index; }
    }

    private int _index;

    public event OnPressEvent OnPress;

    /// <summary>
    /// Hides the new bubble on the first press, then passes the index that InitButton set to any
    /// subscribers.
    /// </summary>
    private void ButtonPressed()
    {
        if(newBuble != null && newBuble.activeSelf)
        {
            newBuble.SetActive(false);
        }

        if (OnPress != null)
        {
            OnPress(_index);
        }
    }

    public void InitButton(string iconName, Color32 bgColor, Color32 iconColor, int index)
    {
        // A null or empty name keeps the sprite the prefab already has, and that sprite is still
        // resized to its pixel size.
        if (!string.IsNullOrEmpty(iconName))
        {
            _icon.spriteName = iconName;
        }
        _icon.MakePixelPerfect();
        _icon.color     = iconColor;
        _background.color = bgColor;
        _index          = index;
    }

    /// <summary>
    /// The null checks let this work on button prefabs that lack either bubble.
    /// </summary>
    public void setActiveBubles(bool enableGiftBuble, bool enableNewBuble)
    {
        if(giftBuble != null)
        {
            giftBuble.SetActive(enableGiftBuble);
        }

        if(newBuble != null)
        {
            newBuble.SetActive(enableNewBuble);
        }
    }

    /// <summary>
    /// Each known state leaves at most one of the two circles showing. A value outside the enum
    /// changes nothing.
    /// </summary>
    public void SetCurrentState(ThemeState newState)
    {
        switch(newState)
        {
            case ThemeState.NotOwned:
                selectedCircle.SetActive(false);
                ownedCircle.SetActive(false);
                break;

            case ThemeState.OwnedAndInactive:
                selectedCircle.SetActive(false);
                ownedCircle.SetActive(true);
                break;

            case ThemeState.OwnedAndActive:
                selectedCircle.SetActive(true);
                ownedCircle.SetActive(false);
                break;
        }
    }
}
