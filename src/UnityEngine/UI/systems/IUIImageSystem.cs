/*
 * Image system with setup, teardown and per-image validation.
 */
using Brirerix.gui.comp;

namespace UnityEngine.UI.systems
{
	public interface IUIImageSystem
	{
		void Init ();
		
		void DestroySystem ();
		
		void Validate (CompImage image);
	}
}
