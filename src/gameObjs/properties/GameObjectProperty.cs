/*
 * One named visibility flag, keyed by a string and visible by default.
 */
namespace Brirerix.gameObjs.properties
{
	public class GameObjectProperty
	{
		private string _key;

		private bool _visible = true;

		public GameObjectProperty(string key)
		{
			_key = key;
		}

		public virtual string key
		{
			get { return _key; }
		}

		public virtual bool visible
		{
			get { return _visible; }
			set { _visible = value; }
		}


		/// <summary>
		/// Builds a visible property; GameObjectProperties uses it for keys it has not seen before.
		/// </summary>
		public static GameObjectProperty defaultFactory(string key)
		{
			var property = new GameObjectProperty(key);
			property._visible = true;
			return property;
		}
	}
}
