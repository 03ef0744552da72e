using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every screen. The ScreenManager that loads a screen sets _screenManager before the
/// screen's Start. Taps on the screen's buttons and the back key reach it while that manager's input
/// is enabled.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
    public ScreenManager _screenManager;

    /// <summary>
    /// Screens without an Update of their own still take taps; screens that declare one call
    /// checkUserButtonInput themselves.
    /// </summary>
    void Update()
    {
        checkUserButtonInput();
    }

    /// <summary>
    /// Moves the items in to their entry places and then calls OnEntryAnimationCompleted, at once
    /// when nothing has to move.
    /// </summary>
    public void Init()
    {
        StartCoroutine(MoveItems(GetComponentsInChildren<MenuItemEntryAnim>(), OnEntryAnimationCompleted));
    }

    /// <summary>
    /// Stops an entry still under way, moves the items out from where they are, calls
    /// OnExitAnimationCompleted and then tells the ScreenManager.
    /// </summary>
    public void Leave(System.Action left)
    {
        StopCoroutine("MoveItems");
        StartCoroutine(MoveItems(GetComponentsInChildren<MenuItemExitAnim>(), () =>
        {
            OnExitAnimationCompleted();
            left();
        }));
    }

    /// <summary>
    /// Runs as a coroutine of the screen, so it does not depend on Update. Hidden items are skipped.
    /// </summary>
    IEnumerator MoveItems(MenuItemAnim[] items, System.Action arrived)
    {
        bool moving = true;
        while (moving)
        {
            moving = false;
            foreach (MenuItemAnim item in items)
            {
                if (item == null || !item.gameObject.activeInHierarchy || item.transform.position == item._EndPos)
                    continue;
                item.transform.position = Vector3.MoveTowards(item.transform.position, item._EndPos, item._Speed * Time.deltaTime);
                moving = true;
            }
            if (moving)
                yield return null;
        }
        arrived();
    }

    /// <summary>
    /// A touch released over an enabled button that is not disabled selects it; the back key calls
    /// OnBackButton.
    /// </summary>
    public void checkUserButtonInput()
    {
        if (_screenManager == null || !_screenManager.IsInputEnabled)
            return;
        if (Input.GetMouseButtonUp(0))
        {
            foreach (GUIItemButton button in GetComponentsInChildren<GUIItemButton>())
            {
                if (button.enabled && !button.IsDisabled && button.guiTexture.HitTest(Input.mousePosition))
                {
                    AudioManager.instance.NormalButtonSoundEvent();
                    OnSelectedEvent(button);
                    return;
                }
            }
        }
        if (Input.GetKeyUp(KeyCode.Escape))
            OnBackButton();
    }

    public virtual void OnEntryAnimationCompleted()
    {
    }

    public virtual void OnExitAnimationCompleted()
    {
    }

    public virtual void OnSelectedEvent(GUIItem item)
    {
    }

    public virtual void OnBackButton()
    {
    }
}
