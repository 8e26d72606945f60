/// <summary>
/// A grid that lays its children out again on request.
/// </summary>
public class MyGrid : UIGrid
{
    public void SetUpdate()
    {
        Reposition();
    }
}
