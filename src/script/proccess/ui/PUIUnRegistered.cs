/*
 * Mirrors PUIRegistered: waits until the object with the given link is gone from
 * KeyObjectProvider. It completes immediately if the lookup already returns null, and otherwise on
 * the unregister signal.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.proccess.ui
{
	public class PUIUnRegistered : AsyncProccess
	{
		[Inject]
		public KeyObjectProvider LinkProvider;
		private string _uiLink;

		public PUIUnRegistered(string uiLink)
		{
			_uiLink = uiLink;
		}

		protected override void destroy()
		{
			if (LinkProvider != null)
			{
				// The handler is named onUIRegister but is attached to ObjUnregistered, so this
				// remove matches the addOnce in Execute.
				LinkProvider.ObjUnregistered.remove(onUIRegister);
			}

			base.destroy();
		}

		public override IEnumerator Execute()
		{
			IKeyObject obj = LinkProvider.GetObject(_uiLink);
			if (obj == null)
			{
				Complete();
			}
			else
			{
				LinkProvider.ObjUnregistered.addOnce(onUIRegister, _uiLink);
			}
			yield break;
		}

		private void onUIRegister()
		{
			Complete();
		}
	}
}
