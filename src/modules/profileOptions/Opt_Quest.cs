/*
 * Holds a list of int tree ids. removeTree saves the list and fires removedSgn; addSgn is declared
 * but is not dispatched in this class. The wire format is a short count followed by ints.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Quest : Opt_Base
	{
		private List<int> _anons_trees = new List<int>();
		public org.osflash.signals.Signal<int> addSgn = new org.osflash.signals.Signal<int>();
		public org.osflash.signals.Signal<int> removedSgn = new org.osflash.signals.Signal<int>();

		public Opt_Quest(int id):base(id)
		{
		}

		public virtual System.Collections.Generic.List<int> anons_trees
		{
			get
			{
				// Returns the live list; changes made through it are not saved.
				return _anons_trees;
			}
		}

        protected override ByteArray _getBuffer()
		{
			var buffer = new ByteArray();
			buffer.WriteShort(_anons_trees.Count);
			for (var i = 0; i < _anons_trees.Count; i++)
			{
				buffer.WriteInt(_anons_trees[i]);
			}
			return buffer;
		}

        public override void fromBuffer(ByteArray buffer)
		{
			// Clears the list first, so loading replaces the contents instead of appending to
			// them.
			_anons_trees.Clear();
			// Any remaining byte leads to reading a short count and that many ints.
			if (buffer.BytesAvailable > 0)
			{
				var len = buffer.ReadShort();
				for (var i = 0; i < len; i++)
				{
					_anons_trees.Add(buffer.ReadInt());
				}
			}
		}

		public virtual bool hasNew(int tree)
		{
			// True while the tree id is still in the list.
			return _anons_trees.IndexOf(tree) >= 0;
		}

		public virtual void removeTree(int tree)
		{
			var i = _anons_trees.IndexOf(tree);
			if (i >= 0)
			{
				_anons_trees.RemoveAt(i);
				// The save and OPTIONS_CHANGE happen before removedSgn, so the option is already
				// updated when removedSgn listeners run.
				_change();
				removedSgn.dispatch(tree);
			}
		}
	}
}
