// Replacement for NGUI 2.x's UISlicedSprite: a sprite whose border keeps its size when scaled.
public class UISlicedSprite : UISprite
{
}
