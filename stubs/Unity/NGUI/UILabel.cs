// Stand-in for NGUI's UILabel: holds the text it would show.
public class UILabel : UIWidget
{
	public string text = "";
}
