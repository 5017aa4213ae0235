/*
 * Keeps a named visibility property per key for a game object and combines them, so the object is
 * visible only while no key has hidden it. setVisible creates the key's property on demand,
 * updates it and then dispatches updateSgn.
 */
using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.gameObjs.properties
{
	public class GameObjectProperties
	{
		public Signal updateSgn = new Signal();

		private Dictionary<string, GameObjectProperty> _properties = new Dictionary<string, GameObjectProperty>();

		public virtual bool visible
		{
			get
			{
				// With no entries, or only visible ones, the result is true.
				foreach (GameObjectProperty property in _properties.Values)
				{
					if (property != null && !property.visible)
					{
						return false;
					}
				}
				return true;
			}
		}

		private GameObjectProperty _getProperty(string key, bool create = true)
		{
			// A null key maps to the default key. When create is true, a missing entry is built by
			// defaultFactory and stored.
			key = _getKey(key);
			GameObjectProperty property;
			_properties.TryGetValue(key, out property);
			if (property == null && create)
			{
				property = GameObjectProperty.defaultFactory(key);
				_properties[key] = property;
			}
			return property;
		}

		public virtual void setVisible(bool visible, string key = null)
		{
			key = _getKey(key);
			GameObjectProperty property = _getProperty(key, true);
			property.visible = visible;
			// Dispatched on every call, even when the value did not change.
			updateSgn.dispatch();
		}
		
		private string _getKey(string key)
		{
			return key ?? PropertyTypes.DEFAULT;
		}
	}
}
