/// <summary>
/// The place an item comes to rest at when its screen enters.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
