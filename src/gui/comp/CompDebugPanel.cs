using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp
{
	/// <summary>
	/// Root of the old debug panel: the console input and the status texts of the player.
	/// </summary>
	public class CompDebugPanel : CompRoot
	{
		[SerializeField] public TMP_InputField ConsoleInput;
		[SerializeField] public TextMeshProUGUI TxtLevel;
		[SerializeField] public TextMeshProUGUI TxtXP;
		[SerializeField] public TextMeshProUGUI TxtCoins;
		[SerializeField] public TextMeshProUGUI TxtDiamonds;
		[SerializeField] public TextMeshProUGUI TxtDeadStar;
	}
}
