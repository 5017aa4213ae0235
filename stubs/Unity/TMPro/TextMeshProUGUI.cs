// Stands in for TextMeshPro's TextMeshProUGUI: a TextMeshPro text in the UI.
namespace TMPro
{
	public class TextMeshProUGUI : TMP_Text
	{
	}
}
