// Stands in for TextMeshPro's TMP_Text: the base of TextMeshPro's text graphics; it keeps its text and colour.
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : Graphic
	{
		public virtual string text { get; set; } = "";

		public void SetText(string sourceText) => text = sourceText;
	}
}
