/*
 * Builds cached trees of condition checks from strings of tokens joined by "$$" (and) or "||"
 * (or), with parentheses for grouping. fromXML finds the string in a child element or attribute
 * and passes it to fromString, which caches one ConditionsGroup per space-free string.
 * _initConditions folds each parenthesised section into a numbered placeholder, parses its
 * contents through _initGroup and parks the result in _temporary until the enclosing level refers
 * to it. Each plain token is split by ConditionStruct and given a handler by get_handler, and
 * identical tokens reuse one cached SimpleConditionStruct.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivotix.Di;
using Glib.xml;
using Glib.utils;
using Brirerix.model.items;
using Brirerix.conditions;

namespace Brirerix.conditions {
public class ConditionsFactory : IConditionsFactory 
{
	/// <summary>
	/// Must be set before any parsing, because every handler built by get_handler is passed through
	/// it.
	/// </summary>
	[Inject]
	public IInjector injector;

	/// <summary>
	/// Each key is matched against the second slash-separated part of a token, and the constructor
	/// binds each one to a handler class.
	/// </summary>
	public const string BORDER_TIME 			= "borderTime";
	public const string REF_LINK 				= "refLink";
	public const string IS_GOD					= "isGod";
	public const string LEVEL					= "level";
	public const string IS_MAX_LEVEL			= "isMaxLevel";
	public const string RESOURCE				= "resource";
	public const string RESOURCE_BY_GROUP		= "resource_byGroup";
	public const string RES_IN_CRAFT			= "res_inCraft";
	public const string RES_IN_HANDLE			= "res_inHandle";
	public const string USEABLE_RES				= "useableRes";
	public const string IS_MIN_ELEMENT			= "isMinElement";
	public const string STORAGE_CAPACITY_DELTA	= "storageCapacityDelta";
	public const string STORAGE_UPGRADE_ELEMENT	= "storageUpgradeElement";
	public const string STR_ON_MAP				= "strOnMap";
	public const string STR_ON_MAP_BY_GROUP		= "strOnMapByGroup";
	public const string OPEN_REGIONS			= "openRegions";
	public const string BOX_EMPTY_SLOTS			= "box_emptySlots";
	public const string REPUTATION				= "reputation";
	public const string GID_GROUP				= "gidGroup";
	public const string RANDOM					= "random";

	public const string MODULE_IS_ACCESS		= "moduleIsAccess";

	public const string ORDER_MDL_IS_ACTIVE		= "orderMdlIsActive";
	public const string ORDER_MDL_IN_WAIT		= "orderMdlInWait";
	public const string ORDER_MDL_IN_ORDER		= "orderMdlInOrder";
	public const string ORDER_MDL_IN_DECLINE_RESP="orderMdlInDeclineResp";
	public const string ORDER_MDL_IN_AWARD		= "orderMdlInAward";
	public const string ORDER_HAS_ITEM_BY_ID	= "order_hasItemById";
	public const string ORDER_HAS_ITEM_BY_GROUP	= "order_hasItemByGroup";
	
	public const string BALANCER_IS_ACTIVE		= "balancerIsActive";
	public const string BALANCER_IN_WAIT_ORDER	= "balancerInWaitOrder";
	public const string BALANCER_IN_ORDER		= "balancerInOrder";
	public const string BALANCER_IN_RESP_COMPLETE= "balancerInRespComplete";
	public const string BALANCER_IN_WAIT_AWARD	= "balancerInWaitAward";
	public const string BALANCER_IN_AWARD		= "balancerInAward";
	public const string BALANCER_SLOT_STATE		= "balancerSlotState";

    public const string IS_MAN					= "isMan";
    public const string SOCIAL_ID				= "socialId";

	/// <summary>
	/// Maps a key to its handler class. Keys missing here fall back to _Cond_False in get_handler.
	/// </summary>
	private Dictionary<string, Type> 						_map 		= new Dictionary<string, Type>();
	/// <summary>
	/// Holds parsed parenthesised groups waiting to be placed, keyed by placeholder number. Entries
	/// are removed when used, and the whole map is cleared after each top-level parse.
	/// </summary>
	private Dictionary<string, BaseConditionStruct> 		_temporary 	= new Dictionary<string, BaseConditionStruct>();
	/// <summary>
	/// Caches finished groups keyed by the space-stripped string, so a repeated string returns the
	/// same ConditionsGroup instance.
	/// </summary>
	private Dictionary<string, ConditionsGroup> 			_store0 	= new Dictionary<string, ConditionsGroup>();
	/// <summary>
	/// Caches simple conditions keyed by token text, so a token such as "+/level/more/5" that
	/// appears in many strings shares one handler instance.
	/// </summary>
	private Dictionary<string, SimpleConditionStruct> 		_store2 	= new Dictionary<string, SimpleConditionStruct>();

	public ConditionsFactory () 
	{
		_map[IS_GOD] 						= typeof(_Cond_IsGod);
		_map[RANDOM] 						= typeof(_Cond_Random);
		_map[SOCIAL_ID]						= typeof(_Cond_SocialId);
		
		_map[BORDER_TIME]					= typeof(_Cond_BorderTime);
		
		_map[MODULE_IS_ACCESS]				= typeof(_Cond_ModuleIsAccessable);

		_map[LEVEL]							= typeof(_Cond_Level);
		_map[IS_MAX_LEVEL]					= typeof(_Cond_isMaxLevel);
		_map[BOX_EMPTY_SLOTS]				= typeof(_Cond_BoxEmptySlots);

		_map[OPEN_REGIONS]					= typeof(_Cond_OpenRegions);
		
		_map[RESOURCE]						= typeof(_Cond_Resource);
		_map[REPUTATION]					= typeof(_Cond_Reputation);
		_map[RESOURCE_BY_GROUP]				= typeof(_Cond_ResourceByGroup);
		_map[RES_IN_CRAFT]					= typeof(_Cond_Res_inCraft);
		_map[RES_IN_HANDLE]					= typeof(_Cond_Res_inHandle);
		_map[USEABLE_RES]					= typeof(_Cond_UseableRes);
		_map[IS_MIN_ELEMENT]				= typeof(_Cond_IsMinElement);
		_map[STORAGE_CAPACITY_DELTA]		= typeof(_Cond_StorageCapacityDelta);
		_map[STORAGE_UPGRADE_ELEMENT]		= typeof(_Cond_StorageUpgradeElement);
		_map[GID_GROUP]						= typeof(_Cond_GidGroup);
		_map[REF_LINK]						= typeof(_Cond_RefLink);
		_map[STR_ON_MAP]					= typeof(_Cond_StrOnMap);
		_map[STR_ON_MAP_BY_GROUP]			= typeof(_Cond_StrOnMapByGroup);
		
		_map[ORDER_MDL_IS_ACTIVE]			= typeof(_Cond_OrderMdlActive);
		_map[ORDER_MDL_IN_WAIT]				= typeof(_Cond_OrderMdlInWait);
		_map[ORDER_MDL_IN_ORDER]			= typeof(_Cond_OrderMdlInOrder);
		_map[ORDER_MDL_IN_DECLINE_RESP]		= typeof(_Cond_OrderMdlInDeclineResp);
		_map[ORDER_MDL_IN_AWARD]			= typeof(_Cond_OrderMdlInAward);
		_map[ORDER_HAS_ITEM_BY_ID]			= typeof(_Cond_OrderHasItemById);
		_map[ORDER_HAS_ITEM_BY_GROUP]		= typeof(_Cond_OrderHasItemByGroup);

		_map[BALANCER_IS_ACTIVE]			= typeof(_Cond_BalancerActive);
		_map[BALANCER_IN_WAIT_ORDER]		= typeof(_Cond_BalancerInWaitOrder);
		_map[BALANCER_IN_ORDER]				= typeof(_Cond_BalancerInOrder);
		_map[BALANCER_IN_RESP_COMPLETE]		= typeof(_Cond_BalancerInRespComplete);
		_map[BALANCER_IN_WAIT_AWARD]		= typeof(_Cond_BalancerInWaitAward);
		_map[BALANCER_IN_AWARD]				= typeof(_Cond_BalancerInAward);
		_map[BALANCER_SLOT_STATE]			= typeof(_Cond_BalancerSloteState);

		_map[IS_MAN]						= typeof(_Cond_IsMan);
	}

	/// <summary>
	/// Creates an instance of the mapped class (or _Cond_False for an unknown key), injects
	/// dependencies into it, stores the key, and then lets it parse the remaining token parts.
	/// </summary>
	public BaseCondition get_handler(string type, string[] params_) 
	{
		Type t = _map.ContainsKey(type) ? _map[type] : typeof(_Cond_False);
		BaseCondition cond = ClassUtils.NewInstance(t) as BaseCondition;

		injector.InjectInto(cond);

		cond.key = type;
		cond.parse( params_ );
		
		return cond;
	}

	/// <summary>
	/// Descends into the first child named cond, condition or conditions, checked in that order. It
	/// then reads the first of those same three names found as an attribute on that node. If none
	/// is found, the string is null and fromString yields an empty group.
	/// </summary>
	public virtual ConditionsGroup fromXML(XML xml)
	{
		if (xml.HasChild("cond"))				xml = xml.GetChild("cond");
		else if (xml.HasChild("condition"))		xml = xml.GetChild("condition");
		else if (xml.HasChild("conditions"))	xml = xml.GetChild("conditions");

		string str1 = xml.HasAttribute("cond") ? xml.GetAttribute("cond") : null;
		if (str1 == null) str1 = xml.HasAttribute("condition") ? xml.GetAttribute("condition") : null;
		if (str1 == null) str1 = xml.HasAttribute("conditions") ? xml.GetAttribute("conditions") : null;

		return fromString(str1);
	}

	public ConditionsGroup fromString(string conditions)
	{
		conditions = (conditions == null) ? string.Empty : conditions;
		// Removing spaces makes "a $$ b" and "a$$b" share one cache entry and keeps spaces out of
		// every token.
		if (conditions.Length>0)conditions = conditions.Replace(" ", string.Empty);
		if (!_store0.ContainsKey(conditions))
			_store0[conditions] = _initConditions(conditions);

		return _store0[conditions];
	}

	/// <summary>
	/// An empty string yields a group with no structure. Otherwise each pass of the outer loop
	/// replaces one parenthesised section with a placeholder number. A scan stops at the first ')'
	/// and pairs it with the last '(' seen before it, so the innermost section goes first. Example:
	/// "(a$$(b||c))" becomes "(a$$0)" with group 0 = b||c, then "1" with group 1 = a$$0, and the
	/// final "1" is resolved from _temporary.
	/// </summary>
	private ConditionsGroup _initConditions(string conditions)
	{
		if (conditions == null || conditions == string.Empty)
			return new ConditionsGroup(null);

		string source = conditions;

		for (int i=0; ; )
		{
			string str2 = null;
			int i1 = -1;
			int i2 = -1;

			int k = 0;
			bool isEnd = false;
			for (; k<conditions.Length; k++)
			{
				if (conditions[k] == '(') 
				{
					i1 = k;
				}
				else if (conditions[k] == ')') 
				{
					i2 = k;
				}
				
				// The outer loop ends once a scan reaches the last character: either no
				// parenthesis pair remains, or the pair just replaced closed the string.
				isEnd = k >= conditions.Length-1;
				if (i1 != -1 && i2 != -1)
				{
					string id = i.ToString();
					str2 = conditions.Substring(i1+1, i2-i1-1);
					// Removes the section together with both parentheses (hence +2) and writes the
					// placeholder number where '(' stood.
					conditions = conditions.Remove(i1, str2.Length+2);
					conditions = conditions.Insert(i1, id);
					_temporary[id] = _parseGroup(str2);
					i++;
					break;
				}
			}

			if (isEnd) break;
		}

		// With all sections folded, the remaining top-level string is parsed the same way.
		// _temporary is then cleared so numbering restarts at 0 for the next string.
		GroupConditionStruct mainStruct = _parseGroup(conditions);
		_temporary.Clear();

		ConditionsGroup group = new ConditionsGroup(mainStruct);
		// Keeps the raw text on the group only when this setting is on.
		if (Settings.AcceptConditionSource)
		{
			group.source = source;
		}
		return group;
	}

	private GroupConditionStruct _parseGroup(string str)
	{
		return _initGroup(str);
	}

	/// <summary>
	/// Splits on each "$$" or "||" character pair, collecting operands and operators in order. For
	/// example, "a||b$$c" gives operands a, b, c and operators ||, $$, and GroupConditionStruct
	/// then applies precedence.
	/// </summary>
	private GroupConditionStruct _initGroup(string str)
	{
		List<BaseConditionStruct> conditions = new List<BaseConditionStruct>();
		List<string> operators = new List<string>();

		int start = 0;
		int lastFound = 0;
		while (start < str.Length)
		{
			bool isFinded = false;
			if (start < str.Length-1)
			{
				if (str[start] == OperatorKeys.OR_CHAR && str[start+1] == OperatorKeys.OR_CHAR)
				{
					operators.Add(OperatorKeys.OR);
					isFinded = true;
				}
				else if (str[start] == OperatorKeys.AND_CHAR && str[start+1] == OperatorKeys.AND_CHAR)
				{
					operators.Add(OperatorKeys.AND);
					isFinded = true;
				}
			}

			if (isFinded == true)
			{
				setConditions(conditions, str.Substring(lastFound, start-lastFound));
				// Skips both operator characters so the next operand starts right after them.
				lastFound = start + 2;
				start += 2;
			}
			else start++;
		}

		// Adds the operand after the last operator, or the whole string when there is no operator.
		if (lastFound < str.Length)
			setConditions(conditions, str.Substring(lastFound, str.Length-lastFound));
		
		return new GroupConditionStruct(conditions, operators);
	}

	/// <summary>
	/// Strips one leading '[' and one trailing ']' so bracketed tokens parse like bare ones. A
	/// placeholder number resolves to its parked group, which is then removed so it is used only
	/// once. Any other text becomes a simple condition.
	/// </summary>
	private void setConditions(List<BaseConditionStruct> conditions, string targetStr)
	{
		if (targetStr[0]=='[')
			targetStr = targetStr.Remove(0, 1);
		
		if (targetStr[targetStr.Length-1]==']')
			targetStr = targetStr.Remove(targetStr.Length-1, 1);
		
		if (_temporary.ContainsKey(targetStr))
		{
			conditions.Add(_temporary[targetStr]);
			_temporary.Remove(targetStr);
		}
		else 
			conditions.Add(_parseSimpleConditions(targetStr));
	}

	/// <summary>
	/// Looks up, or builds and caches, the condition for this exact token text.
	/// </summary>
	private SimpleConditionStruct _parseSimpleConditions(string str)
	{
		if (!_store2.ContainsKey(str)) 
		{
			_store2[str] = _initSimpleConditions(str);
		}
		
		return _store2[str];
	}

	private SimpleConditionStruct _initSimpleConditions(string str)
	{
		ConditionStruct info = _parseStruct(str);
		return new SimpleConditionStruct(info, get_handler(info.key, info.Params));
	}

	private ConditionStruct _parseStruct(string str)
	{
		return ConditionStruct.fromString(str);
	}
}}
