/*
 * Combines a flat list of operands and the operators between them into a binary tree of
 * PairConditionStruct nodes, then delegates evaluation and condition listing to the tree's root.
 */
using System.Collections.Generic;

namespace Brirerix.conditions
{
	public class GroupConditionStruct : BaseConditionStruct
	{
		private BaseConditionStruct _condition;

		/// <summary>
		/// Folds the leftmost "$$" first and only then the leftmost "||", so and binds tighter than
		/// or. For a||b$$c with operators [||, $$], b and c pair first, leaving [a, b$$c] and [||].
		/// Both lists are consumed in place. A single operand becomes the root directly, and with
		/// none the root stays null, which counts as true and yields null lists.
		/// </summary>
		public GroupConditionStruct(List<BaseConditionStruct> conditions, List<string> operators)
		{
			if (conditions != null)
			{
  				if (conditions.Count == 1)
				{
					_condition = conditions[0];
				}
				else if (conditions.Count > 1)
				{
					PairConditionStruct pair = null;
					while (operators.Count > 0)
					{
						int index = operators.IndexOf(OperatorKeys.AND);
						if (index == -1) 
							index = operators.IndexOf(OperatorKeys.OR);
						
						string 				op 			= operators[index];
						operators.RemoveAt(index);
						
						BaseConditionStruct cond1 		= conditions[index];
						BaseConditionStruct cond2 		= conditions[index+1];
						pair = new PairConditionStruct(cond1, cond2, op);
						
						conditions.RemoveAt(index);
						conditions.RemoveAt(index);
						conditions.Insert(index, pair);
					}
					
					_condition = pair;
				}
			}
		}

		public override bool isTrue 
		{ 
			get 
			{ 	
				return _condition == null ? true : _condition.isTrue;
			} 
		}

		public override List<BaseCondition> conditionsList(string[] types)
		{
			return _condition == null ? null : _condition.conditionsList(types);
		}

		public override List<BaseCondition> declineConditions()
		{
			return _condition == null ? null : _condition.declineConditions();
		}

	}
}
