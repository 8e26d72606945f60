/// <summary>
/// A dragged panel of pages; ResetPosition goes back to the first page.
/// </summary>
public class UISwitchablePanel : UIDraggablePanel
{
}
