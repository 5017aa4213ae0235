/*
 * Declares root UI management: Init, open, toggle, initiate, close by key, and closing by one tag
 * or by a list of tags with one excepted name.
 */
using System.Collections.Generic;
using Brirerix.controller.behaviors;
using Brirerix.gui.controls;
using Brirerix.modules;
using Brirerix.modules.playerInfo;
using Brirerix.objects;

namespace Brirerix.gui.core
{
	public interface IUIRootManager
	{
		void Init();

		void Toggle (UIRootData data);

		void Open (UIRootData data);

		void Close (string key);

		void CloseByTags(List<string> tags, string except);

		void CloseByTag(string tag);

		void Initiate (UIRootData data);
	}
}
