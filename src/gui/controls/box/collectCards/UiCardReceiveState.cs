/*
 * Runs the card-receiving step of the box open window: a chest animation first, then one card per
 * award in Data.Awards, shown in order behind an animated back panel. Each step is chained through
 * animation state-exit signals and one-shot button clicks. currentIndex serves as the shared
 * cursor into the awards. StateComplete fires when the last card has flown out, and every data
 * change or disable resets the sequence, destroys the cards and drops all button listeners.
 */
using System;
using org.osflash.signals;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.gui.core;
using Mivotix.Di;
using Brirerix.gui.comp.box.collectCards;
using UnityEngine.EventSystems;
using Brirerix.gui.controls.cmds;
using Brirerix.controller.sound;
using System.Linq;
using Brirerix.gui.core.animations;
using Brirerix.gui.comp;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.items;
using Brirerix.gui.utils;
namespace Brirerix.gui.controls.box.collectCards
{
	public class UiCardReceiveState:UiMediatorComposite <UIBoxOpenWindowData, CompWindowCollectCards_StateCollect>
	{
		[Inject]
		public UIBuilder UIBuilder;
		[Inject]
		public ISoundCmds SoundCmds; 
		[Inject]
		public UICmds UICmds; 

		UIMediator _back;
		int currentIndex;
		UIChestHandler _chest;
		public Signal StateComplete = new Signal();
		private List<UiCollectingCard> _cards = new List<UiCollectingCard>();
		public UiCardReceiveState():base()
		{
		}

		public override void Destroy (bool destroyGameObject=true)
		{
			if(_chest!=null)
			{
				_chest.Destroy();
				_chest = null;
			}
			StateComplete.removeAll();
			base.Destroy (destroyGameObject);
		}
		protected override void init ()
		{
			base.init ();
			View.Btn.SoundKey = null;
			_back = UIBuilder.BuildProto(View.Back);
			_back.Initialize(gameObject.transform);
			AddChild(_back);
			_back.gameObject.SetActive(false);
			_chest = new UIChestHandler();
			_chest.Init(UICmds,this,injector,View);
		}

		protected override void disable ()
		{
			if(_chest!=null)
			{
				_chest.OnAnimComplete.remove(onChestAnimComplete);
				_chest.Disable();
			}
			resetCollectingItems ();
			base.disable ();
		}
		/// <summary>
		/// Animator speeds for the back panel: the first award plays at 1 and every later award at
		/// 2.
		/// </summary>
		private float firstOpenSpeed = 1f;
		private float continueOpenSpeed = 2f;

		protected override void enable ()
		{
			base.enable ();
			if(_chest!=null)
				_chest.Enable();
		}

		private void resetCollectingItems ()
		{
			// Removing every click listener cancels any pending openBack or collectItem wait.
			if(View.Btn!=null)
				View.Btn.Click.removeAll();
			if(_back!=null && _back.Animations!=null)
			{			
				_back.Animations.StateExit.remove(onOpenStateExit,"Open","Base Layer");
				_back.Animations.StateExit.remove(onCloseStateExit,"Close","Base Layer");
			}
			if (_back != null && _back.gameObject != null)
			{
				_back.gameObject.SetActive (false);
			}
			for (int i = 0; i < _cards.Count; i++) {
				var item = _cards[i];
				item.Destroy();
			}
			if(_chest!=null)
				_chest.OnAnimComplete.remove(onChestAnimComplete);
			_cards.Clear();
			currentIndex = 0;
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			resetCollectingItems();
			// The listener is added after the reset because the reset removes it.
			_chest.OnAnimComplete.addOnce(onChestAnimComplete);
			_chest.Start(Data.AssetData);
		}

		private void onChestAnimComplete ()
		{
			_back.gameObject.SetActive(true);
			resetCollectingItems ();
			// The reset above sets currentIndex to 0, so this throws only when Awards is empty.
			if(currentIndex<0 || currentIndex>=Data.Awards.Count)
				throw new ArgumentException($"currentIndex < 0 || currentIndex >= Data.Awards.Count. currentIndex={currentIndex} Data.Awards.Count={Data.Awards.Count}");
			next (Data.Awards[currentIndex]);
		}

		private void next (ItemPoint item)
		{
			_back.ChangeActive(true,"native");
			_back.Animations.StateExit.addOnce(onOpenStateExit,"Open","Base Layer");
			_back.Animations.SetSpeed(currentIndex==0?firstOpenSpeed:continueOpenSpeed);
			_back.Animations.SetAnimatorTrigger ("Open");
		}


		private void onOpenStateExit ()
		{
			// The first card waits for a button click after the back opens; later cards go
			// straight on to the close animation.
			if (currentIndex == 0) {
				View.Btn.Click.addOnce(openBack);
			}
			else
			{
				openBack();
			}
		}

		/// <summary>
		/// The default argument lets this method run either as a click handler or directly from
		/// onOpenStateExit.
		/// </summary>
		private void openBack (PointerEventData data=null)
		{
			SoundCmds.Play("cards_change");
			_back.Animations.StateExit.addOnce(onCloseStateExit,"Close","Base Layer");
			_back.Animations.SetSpeed(currentIndex==0?firstOpenSpeed:continueOpenSpeed);
			_back.Animations.SetAnimatorTrigger ("Close");
		}

		private void onCloseStateExit ()
		{
			_back.ChangeActive(false,"native");
			createCard();
		}
		
		private void createCard ()
		{

			var card = UIBuilder.BuildProto<UiCollectingCard>(View.CardPrototype);
			_cards.Add(card);
			card.Data = Data.Awards[currentIndex];
			card.OpenCpmplete.addOnce(onCardOpenComplete);
			card.FlyOutComplete.addOnce(onCardFlyOutComplete);
			card.Initialize(gameObject.transform);
			card.Enable();
		}

		private void onCardFlyOutComplete (UiCollectingCard card)
		{
			_cards.Remove(card);
			card.Destroy();
			// collectItem has already advanced currentIndex, so the step completes after the last
			// card leaves: with 2 awards, the second collect sets the index to 2 and this check
			// passes.
			if(Data.Awards.Count<=currentIndex)
			{
				StateComplete.dispatch();
			}
		}

		private void onCardOpenComplete (UiCollectingCard card)
		{
			View.Btn.Click.addOnce(collectItem);
		}

		private void collectItem (PointerEventData obj)
		{
			// The newest card is the one on show; the next award starts while that card is still
			// playing its close animation.
			currentIndex++;
			_cards[_cards.Count-1].Collect();
			if(Data.Awards.Count>currentIndex)
			{
				next(Data.Awards[currentIndex]);
			}
		}
	}
}
