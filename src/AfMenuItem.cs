/// <summary>
/// One entry of a window's side menu: the function's Name (also its unlock key), the caption shown
/// instead when DisplayName is set, the Path of the page it opens, and TipCount, the count shown
/// on its button.
/// </summary>
public class AfMenuItem
{
	public string Name;

	public string DisplayName;

	public string Path;

	public int TipCount;
}
