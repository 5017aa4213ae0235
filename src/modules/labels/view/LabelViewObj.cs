/*
 * Holds one label's view info, its current and previous state strings and its object model, and
 * exposes a click signal that listeners subscribe to.
 */
using org.osflash.signals;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.confs.labels;
using Brirerix.utils;

namespace Brirerix.modules.labels.view
{
	public class LabelViewObj
	{
		private LabelViewInfo _info;
		private string _oldState;
		private string _state;
		private BrirerixObjectModel _object;
		private Signal _onClickedSgn;
		/// <summary>
		/// Created on first access and then cached, so every later caller gets the same Signal
		/// instance.
		/// </summary>
		public virtual Signal onClickedSgn { get { return _onClickedSgn ?? (_onClickedSgn = new Signal()); } }
		
		public LabelViewObj ()
		{
		}

		public virtual void init(LabelViewInfo info, string state)
		{
		}

		private void _add()
		{	
		}

		private void _updateView(string state)
		{
		}

		public virtual void destroy ()
		{
		}

		public virtual void remove ()
		{
		}

		public virtual void updateState(string state)
		{
		}

		
		private void _updateHint()
		{
		}

		private void _updateStateComplete()
		{
		}
	}
}
