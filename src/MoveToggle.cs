/// <summary>How a slot's object can be moved: not at all, or dragged after a long press.</summary>
public enum MoveToggle
{
    None,
    OnLongpressed,
}
