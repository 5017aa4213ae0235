/*
 * Data classes for hints. Each carries a target transform and a waiting time that defaults to 0.1.
 * Subclasses add text, a timer value, or an item with a hint type.
 */
using Brirerix.items;
using Brirerix.model.proxy.localizeText;
using UnityEngine;

namespace Brirerix.gui.controls.hints
{
	public class HintData
	{
		public Transform Target;
		public float WaitingTime = 0.1f;
	}
	
	public class TextHintData : HintData
	{
		public TextData Title;
		public TextData Description;
	}
	
	public class RespHintData : HintData
	{
		public TextData Title;
		public int Time;
	}
	
	public class ItemPointHintData : HintData
	{
		public ItemPoint Item;
		public ItemPointHintType Type = ItemPointHintType.NameAndDescription;
	}
}
