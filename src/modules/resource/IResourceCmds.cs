/*
 * Resource commands that apply item modifiers, buy one or more items with optional completion and
 * failure callbacks, open a Ner view, and sell items either through a UI placed at a RectTransform
 * or at a world drop position.
 */
using System;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy;
using UnityEngine;

namespace Brirerix.modules.resource
{
	public interface IResourceCmds
	{
		/// <summary>
		/// When omitted, negative defaults to false and asUseable to true.
		/// </summary>
		void Process(List<ItemPoint> modifiers, bool negative = false, bool asUseable = true);

		void Process(ItemPoint modifier, bool negative = false, bool asUseable = true);

		string CheckAndBuy(ItemPoint item, int nerType, Action onComplete = null, Action onFail = null);

		string CheckAndBuy(List<ItemPoint> items, int nerType, Action onComplete = null, Action onFail = null);

		void OpenNer(List<ItemPoint> items);

		void ShowSellUI(ItemPoint item, RectTransform position);

		void Sell(ItemPoint item, Vector3 dropPosition);

		void ApplyCountRestriction(ItemPoint target, ResourceStore store);
	}
}
