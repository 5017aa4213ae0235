/*
 * Holds one condition token split on '/'. For example, "+/level/more/5" gives marker true, key
 * "level" and params ["more", "5"].
 */
using System;

namespace Brirerix.conditions 
{
	public class ConditionStruct 
	{
		private string 	_key;
		private string[] _params = new string[0];
		private bool 	_marker = true;

		public ConditionStruct() {}

		public virtual string key 		{ get { return _key; } }
		public virtual string[] Params 	{ get { return _params; } }
		public virtual bool marker 		{ get { return _marker; } }

		public override string ToString()
		{
			return "ConditionStruct key=" + _key + " /// marker=" + _marker + " /// params=" + _params;
		}

		/// <summary>
		/// The string needs at least two parts, because index 1 is read directly. Any first part
		/// other than "+" sets marker to false.
		/// </summary>
		public static ConditionStruct fromString(string str)
		{
			string[] split 		= str.Split ('/');
			ConditionStruct info= new ConditionStruct();
			info._marker 		= (split[0] == "+");
			info._key 			= split[1];
			
			string[] params_ 	= new string[split.Length-2];
			Array.Copy (split, 2, params_, 0, params_.Length);
			info._params 		= params_;
			
			return info;
		}
	}

}
