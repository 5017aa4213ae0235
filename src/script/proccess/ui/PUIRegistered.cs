/*
 * Waits until a UI object with the given link is registered in KeyObjectProvider, completing at
 * once if it already exists. destroy removes the pending one-shot handler if the wait is cut
 * short.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.proccess.ui
{
	public class PUIRegistered : AsyncProccess
	{
		[Inject]
		public KeyObjectProvider LinkProvider;
		private string _uiLink;

		public PUIRegistered(string uiLink)
		{
			_uiLink = uiLink;
		}

		protected override void destroy()
		{
			if (LinkProvider != null)
			{
				LinkProvider.ObjRegistered.remove(onUIRegister);
			}

			base.destroy();
		}

		public override IEnumerator Execute()
		{
			// The lookup comes first, so an object that is already registered completes the
			// process without waiting on ObjRegistered.
			IKeyObject obj = LinkProvider.GetObject(_uiLink);
			if (obj != null)
			{
				Complete();
			}
			else
			{
				LinkProvider.ObjRegistered.addOnce(onUIRegister, _uiLink);
			}
			yield break;
		}

		private void onUIRegister()
		{
			Complete();
		}
	}
}
