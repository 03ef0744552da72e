/// <summary>
/// Where an item goes when its screen leaves.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
