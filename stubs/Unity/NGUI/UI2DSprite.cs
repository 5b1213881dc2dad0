// Stand-in for NGUI's UI2DSprite: a widget showing a sprite (colour and alpha only).
public class UI2DSprite : UIWidget
{
}
