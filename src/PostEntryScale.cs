/// <summary>
/// The play button's pulse, turned off and on through enabled.
/// </summary>
public class PostEntryScale : ScaleUpDwon
{
}
