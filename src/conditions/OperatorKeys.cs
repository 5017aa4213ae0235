/*
 * Defines the comparison keys used inside condition tokens and the "$$"/"||" combinators. Its
 * helpers test an integer comparison, turn a comparison into an inclusive integer range, and
 * validate a key.
 */
namespace Brirerix.conditions
{
	public class OperatorKeys 
	{
		public const string EQUAL 	= "equal";
		public const string LESS 	= "less";
		public const string MORE 	= "more";
		public const string MORE_EQUAL = "moreEqual";
		public const string LESS_EQUAL = "lessEqual";
		public const string NOT_EQUAL = "notEqual";
		
		public const string AND 	= "$$";
		public const string OR 		= "||";
		
		public const char AND_CHAR 	= '$';
		public const char OR_CHAR 	= '|';
		
		/// <summary>
		/// Compares value1 against value2 using an exact, case-sensitive key match. An unknown key
		/// gives false.
		/// </summary>
		public static bool compare(string operatorKey, int value1, int value2) 
		{
			switch (operatorKey) 
			{
			case OperatorKeys.EQUAL: 		return value1 == value2;
			case OperatorKeys.NOT_EQUAL: 	return value1 != value2; 	
			case OperatorKeys.MORE_EQUAL: 	return value1 >= value2;
			case OperatorKeys.MORE:		 	return value1 >  value2;
			case OperatorKeys.LESS_EQUAL: 	return value1 <= value2;
			case OperatorKeys.LESS: 		return value1 <  value2;
			default: return false;
			}
		}
		
		/// <summary>
		/// Returns the lowest integer satisfying "x op value": more 5 gives 6 and moreEqual 5 gives
		/// 5, while less and lessEqual are unbounded below. notEqual gives int.MinValue, or the
		/// next integer up when value is int.MinValue itself. Unknown keys give 0.
		/// </summary>
		public static int min(string operatorKey, int value)
		{
			switch (operatorKey)
			{
			case OperatorKeys.EQUAL: 		return value;
			case OperatorKeys.NOT_EQUAL: 	return value == int.MinValue ? int.MinValue+1 : int.MinValue; 	
			case OperatorKeys.MORE_EQUAL: 	return value;
			case OperatorKeys.MORE: 		return value+1;
			case OperatorKeys.LESS_EQUAL: 	return int.MinValue;
			case OperatorKeys.LESS: 		return int.MinValue;
			default: return 0;
			}
		}
		
		/// <summary>
		/// Returns the highest integer satisfying "x op value": less 5 gives 4 and lessEqual 5
		/// gives 5, while more, moreEqual and notEqual are unbounded above. Unknown keys give 0.
		/// </summary>
		public static int max(string operatorKey, int value)
		{
			switch (operatorKey)
			{
			case OperatorKeys.EQUAL: 		return value;
			case OperatorKeys.NOT_EQUAL: 	return int.MaxValue;
			case OperatorKeys.MORE_EQUAL: 	return int.MaxValue;
			case OperatorKeys.MORE: 		return int.MaxValue;
			case OperatorKeys.LESS_EQUAL: 	return value;
			case OperatorKeys.LESS: 		return value-1;
			default: return 0;
			}
		}

		/// <summary>
		/// Accepts any of the six comparison keys regardless of case by lowering both sides.
		/// Anything else gives false.
		/// </summary>
		public static bool checkKey(string operatorKey)
		{
			bool result = false;
			if (operatorKey.ToLower() == OperatorKeys.EQUAL) 			result = true;
			if (operatorKey.ToLower() == OperatorKeys.NOT_EQUAL.ToLower()) 		result = true;
			if (operatorKey.ToLower() == OperatorKeys.MORE_EQUAL.ToLower()) 		result = true;
			if (operatorKey.ToLower() == OperatorKeys.MORE) 			result = true;
			if (operatorKey.ToLower() == OperatorKeys.LESS_EQUAL.ToLower()) 		result = true;
			if (operatorKey.ToLower() == OperatorKeys.LESS) 			result = true;

			return result;
		}
	}

}
