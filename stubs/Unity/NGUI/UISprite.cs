// Stand-in for NGUI's UISprite: a widget showing an atlas sprite (colour, alpha and height only).
public class UISprite : UIWidget
{
}
