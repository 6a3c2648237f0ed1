/// <summary>
/// The PopupManager scene that PopManager.LoadPopManager loads: its script is the PopManager.
/// </summary>
public class PopupManagerScene : PopManager
{
}
