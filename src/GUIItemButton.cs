/// <summary>
/// A button of a screen. A disabled button, or one whose component is not enabled, ignores taps.
/// </summary>
public class GUIItemButton : GUIItem
{
    bool mbIsDisabled;

    public bool IsDisabled
    {
        get { return mbIsDisabled; }
    }

    public void setDisabled(bool isDisabled)
    {
        mbIsDisabled = isDisabled;
    }
}
