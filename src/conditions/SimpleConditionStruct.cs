/*
 * Wraps one parsed token and its handler, where the token's marker decides whether the handler
 * must hold or must fail.
 */
using System.Collections.Generic;

namespace Brirerix.conditions
{
	public class SimpleConditionStruct : BaseConditionStruct
	{
		private ConditionStruct _info;
		private BaseCondition 	_base;

		public SimpleConditionStruct(ConditionStruct info, BaseCondition base_) 
		{
			_info 	= info;
			_base 	= base_;
		}

		public override bool isTrue 
		{ 
			get 
			{ 
				// A "+" token needs the handler to be true, and any other first part inverts this,
				// so the token holds when the handler is false.
				return _base.isTrue == _info.marker; 
			} 
		}

		public override string ToString()
		{
			return "SimpleConditionStruct::toString " + _info;
		}

		public override List<BaseCondition> conditionsList(string[] types)
		{
			List<BaseCondition> list = null;
			// A null or empty filter matches every key.
			if (types == null || types.Length == 0 || System.Array.IndexOf(types, _info.key) != -1)
			{
				list = new List<BaseCondition>();
				list.Add (_base);
			}
			
			return list;
		}

		public override List<BaseCondition> declineConditions()
		{
			// Lists the handler only when this token fails.
			if (_base.isTrue != _info.marker)
				return new List<BaseCondition>{_base};
			
			return null;
		}

	}
}
