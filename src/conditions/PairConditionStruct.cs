/*
 * Joins two condition nodes with one operator, evaluating to their or or their and, and merges the
 * handler lists reported by both sides.
 */
using System.Collections.Generic;

namespace Brirerix.conditions
{
	public class PairConditionStruct : BaseConditionStruct
	{
		private BaseConditionStruct _condition1;
		private BaseConditionStruct _condition2;
		private string _operator;

		public PairConditionStruct(BaseConditionStruct condition1, BaseConditionStruct condition2, string op)
		{
			_condition1 = condition1;
			_condition2 = condition2;
			_operator = op;
		}

		public override bool isTrue 
		{ 
			get 
			{ 
				// Both sides are always evaluated, even when the first already decides the result.
				// Any operator other than "||" is treated as and.
				bool isTrue1 			= _condition1.isTrue;
				bool isTrue2 			= _condition2.isTrue;
				return _operator == OperatorKeys.OR ? isTrue1 || isTrue2 : isTrue1 && isTrue2;
			} 
		}

		/// <summary>
		/// Always returns a list, possibly empty, because a null result from either side is
		/// skipped.
		/// </summary>
		public override List<BaseCondition> conditionsList(string[] types)
		{
			List<BaseCondition> list 	= new List<BaseCondition>();
			List<BaseCondition> list_1 	= _condition1.conditionsList(types);
			List<BaseCondition> list_2 	= _condition2.conditionsList(types);
			
			if (list_1 != null) list.AddRange(list_1);
			if (list_2 != null) list.AddRange(list_2);
			
			return list;
		}

		/// <summary>
		/// Collects failing handlers from both sides whatever the operator, so under or a false
		/// side is listed even when the pair holds.
		/// </summary>
		public override List<BaseCondition> declineConditions()
		{
			List<BaseCondition> list 	= new List<BaseCondition>();
			List<BaseCondition> list_1 	= _condition1.declineConditions();
			List<BaseCondition> list_2 	= _condition2.declineConditions();
			
			if (list_1 != null) list.AddRange(list_1);
			if (list_2 != null) list.AddRange(list_2);
			
			return list;
		}
	}
}
