/*
 * Holds a base value plus named modifiers that are either summed onto it or multiplied into it;
 * set marks the result dirty and the value getter recomputes it lazily on the next read.
 */
using System;
using System.Collections.Generic;


namespace Glib.nk.utils
{	
	//前端逻辑需要根据很多因素对某项数值(speed)进行增减运算，这里实现了一个增减运算类，旨在对当前动态属性运算的前提下快速得出加减结果。
	public class CompositeNumber {
		public const int TYPE_ADD = 0;
		public const int TYPE_MUL = 1;

		private int _type;
		private float _baseValue;
		private float _value;
		private bool _needCount;
		private Dictionary<string, float> _map = new Dictionary<string, float>();

		/**
		 * type : 0-加，1-乘法
		 */
		public CompositeNumber(int type, float baseValue)
		{
			switch (type) {
			case TYPE_ADD:
			case TYPE_MUL:
				_type = type;
				break;
			default:
				// Any type other than TYPE_ADD or TYPE_MUL throws here.
				throw new System.ArgumentException("invalid type");
			}
			_value = _baseValue = baseValue;
		}

		public CompositeNumber():this(TYPE_ADD, 0) {

		}

		public CompositeNumber(int type):this(type, 0) {
		}

		public virtual float value 
		{
			get
			{
				// Recomputes only after set changed a modifier, e.g. add mode with base 10 and
				// modifiers 5 and -3 gives 12.
				if (_needCount) {
					_needCount = false;
					_value = _baseValue;
					switch (_type) {
					case TYPE_ADD:
						foreach(var v in _map.Values) {
							_value += v;
						}
						break;
					case TYPE_MUL:
						// Multiply mode starts from baseValue, e.g. base 1 with modifiers 2 and
						// 1.5 gives 3.
						foreach(var v in _map.Values) {
							_value *= v;
						}
						break;
					}
				}
				return _value;
			}
		}

		public virtual void set(string key, float value) {
			_needCount = true;
			// Passing NaN removes the key's modifier instead of storing it.
			if (float.IsNaN(value)) {
				_map.Remove(key);
				return;
			}
			_map[key] = value;
		}

		public virtual void reset() {
			// Drops all modifiers so value returns to the base value without a recount.
			_map.Clear();
			_value = _baseValue;
			_needCount = false;
		}

	}

}
