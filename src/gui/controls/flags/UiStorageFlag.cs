/*
 * Icon flag whose image is always the asset link named buildIcon, whatever the model.
 */
using Brirerix.objects;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.flags
{
	public class UiStorageFlag : UiIconFlagBase<BrirerixObjectModel>
	{
	    protected override AssetLink _getImage()
	    {
	        return AssetLinkProxy.GetLink("buildIcon");
	    }
	}
}
