/*
 * One card in the receive sequence that builds a face from View.PFace1 for item types 5 and 6, or
 * from View.PFace2 otherwise. It plays that face's open animation and reports OpenCpmplete.
 * Collect plays the close animation on whichever face exists and reports FlyOutComplete. Both
 * signals pass the card itself so the owner can remove and destroy it, and Destroy clears their
 * listeners.
 */
using Mivotix.Di;
using Brirerix.items;
using Brirerix.gui.core;
using org.osflash.signals;
using Brirerix.gui.core.animations;
using Brirerix.gui.comp.box.collectCards;
using UnityEngine.EventSystems;
using Brirerix.gui.comp;
namespace Brirerix.gui.controls.box.collectCards
{
	public class UiCollectingCard : UiMediatorComposite <ItemPoint, CompCollectingCard>
	{
		private UiCardFace1 _face1;
		private UiCardFace2 _face2;
		public Signal<UiCollectingCard> FlyOutComplete = new Signal<UiCollectingCard>();
		public Signal<UiCollectingCard> OpenCpmplete = new Signal<UiCollectingCard>();
		public UiCollectingCard ()
		{

		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			// Each data change builds a new face child, and the face field holds the latest one.
			if(Data.type == 5 || Data.type == 6)
			{
				_face1 = injector.InstantiateUnmapped<UiCardFace1>();
				_face1.Prototype = View.PFace1;
				_face1.Initialize(gameObject.transform);
				AddChild(_face1);
				_face1.Data = Data;
				UIAnimUtils.AnimOpen(_face1,onOpenStateExit);
			}
			else
			{
				_face2 = injector.InstantiateUnmapped<UiCardFace2>();
				_face2.Prototype = View.PFace2;
				_face2.Initialize(gameObject.transform);
				AddChild(_face2);
				_face2.Data = Data;
				UIAnimUtils.AnimOpen(_face2,onOpenStateExit);
			}
		}

		protected override void disable ()
		{
			UIAnimUtils.RemoveAllHandlers(_face1);
			UIAnimUtils.RemoveOpenHandler(_face2);
			base.disable ();
		}

		private void onOpenStateExit ()
		{
			OpenCpmplete.dispatch(this);
		}

		public void Collect ()
		{
			if(_face1!=null)
				UIAnimUtils.AnimClose(_face1,onCloseStateExit);
			if(_face2!=null)
				UIAnimUtils.AnimClose(_face2,onCloseStateExit);
		}

		private void onCloseStateExit ()
		{
			FlyOutComplete.dispatch(this);
		}

		public override void Destroy (bool destroyGameObject=true)
		{
			OpenCpmplete.removeAll();
			FlyOutComplete.removeAll();
			base.Destroy (destroyGameObject);
		}
	}
}
