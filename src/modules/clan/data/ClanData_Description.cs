/*
 * Holds a clan's name and emblem, and keeps them in step with the buffer and with other instances.
 * The public setters and the private _setName/_setEmblem pair split the work: the private method
 * stores the value and fires the field's own signal, and the public setter calls _dispatchUpdate
 * only when the private method reports a change. _updateData calls the private methods directly,
 * so a merge fires NAME_CHANGED/EMBLEM_CHANGED but not the class-wide update. Signals are created
 * lazily on first read of their property.
 */
using Brirerix.items;
using Brirerix.modules.clan.emblems;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Description : ClanData_Base
   {
      private string _name;
	   private EmblemItem _emblem;

      
      private org.osflash.signals.Signal _NAME_CHANGED;
      private org.osflash.signals.Signal _EMBLEM_CHANGED;

      public ClanData_Description() {} 
      
      public virtual string name
      {
         get { return _name; }
         set
         {
            if (_setName(value))
            {
               _dispatchUpdate();
            }
         }
      }

      /// <summary>
      /// Returns an empty string rather than null when no name is set, so callers can compare or
      /// sort without a null check.
      /// </summary>
      public virtual string lowername
      {
         get { return _name != null ? _name.ToLower() : string.Empty; }
      }

      public virtual EmblemItem emblem
	   {
		   get
		   {
			   return _emblem;
		   }
		   set
		   {
			   if (_setEmblem(value))
			   {
				   _dispatchUpdate();
			   }
		   }
	   }


      public virtual org.osflash.signals.Signal NAME_CHANGED
      {
         get
         {
            // The private setters test the backing field, not this property, so nothing is
            // allocated or dispatched until someone has read the property.
            if (_NAME_CHANGED == null) _NAME_CHANGED = new org.osflash.signals.Signal();
            return this._NAME_CHANGED;
         }
      }

      public virtual org.osflash.signals.Signal EMBLEM_CHANGED
      {
         get
         {
            if (_EMBLEM_CHANGED == null) _EMBLEM_CHANGED = new org.osflash.signals.Signal();
            return this._EMBLEM_CHANGED;
         }
      }


      /// <summary>
      /// The comparison goes through the name getter, which is the same value as _name; an equal
      /// name returns false, so no signal fires and the caller skips _dispatchUpdate.
      /// </summary>
      private bool _setName(string value)
      {
         if(value == name) return false;
         _name = value;
         if(_NAME_CHANGED != null)
         {
            _NAME_CHANGED.dispatch();
         }
         return true;
      }

		private bool _setEmblem(EmblemItem value)
		{
			// Equality is tested only when an emblem is already held; with _emblem null, any
			// value, null included, counts as a change and fires EMBLEM_CHANGED.
			if(_emblem != null && _emblem.isEqual(value)) return false;
         _emblem = value;
         if(_EMBLEM_CHANGED != null)
         {
            _EMBLEM_CHANGED.dispatch();
         }
         return true;
      }
		
      protected override void _fromBuffer(ByteArray buffer)
      {
         base._fromBuffer(buffer);
         _name = buffer.ReadString(true);
         // A false flag means no arms/textures ints follow in the stream.
         bool haveEmblemData = buffer.ReadBoolean();
         if (haveEmblemData)
         {
	         _emblem = new EmblemItem();
	         _emblem.arms = buffer.ReadInt();
	         _emblem.textures = buffer.ReadInt();
         }
      }

      protected override void _toDefault()
      {
         base._toDefault();
      }

      /// <summary>
      /// Uses the private setters so that only fields that really differ fire their signals.
      /// </summary>
      protected override void _updateData(ClanData_Base data)
      {
			base._updateData(data);
			var dataClan = data as ClanData_Description;
         if(dataClan == null) return;
         _setName(dataClan.name);
			_setEmblem(dataClan.emblem);
		}
		
      /// <summary>
      /// Writes name, a presence flag and, if present, arms then textures: the same layout
      /// _fromBuffer reads after the base fields.
      /// </summary>
      public virtual void toBuffer(ByteArray sendBuffer)
      {
	      sendBuffer.WriteString(name, true);
	      sendBuffer.WriteBoolean(emblem != null);
	      if (emblem != null)
	      {
		      sendBuffer.WriteInt(emblem.arms);
		      sendBuffer.WriteInt(emblem.textures);
	      }
      }
   }
}
