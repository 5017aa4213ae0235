/*
 * Holds one craft recipe entry with its index, recipe id and condition group. Assigning the group
 * marks the recipe as special when it holds conditions other than "level" ones. The unlock level
 * is worked out from the group on first read and cached.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.conditions.req;

namespace Brirerix.confs.craft
{
    public class CraftItemInfo
    {
        public int Index { get; set; }
        public int RecipeId { get; set; }

        // 条件
        private ConditionsGroup _condition;
        public ConditionsGroup Condition
        {
            get => _condition;
            set {
                _condition = value;

                if (_condition != null) {
                    List<BaseCondition> conditions = _condition.conditionsList();
                    List<BaseCondition> levelConditions = _condition.conditionsList(new[] { "level" });
                    // A null list counts as zero. For example, three conditions with two of them
                    // level ones gives 3 > 2, so the recipe is special.
                    int conditionCount = conditions?.Count ?? 0;
                    int levelConditionCount = levelConditions?.Count ?? 0;
                    if (conditionCount > levelConditionCount) {
                        _isSpecRecipe = true;
                    }
                }
            }
        }

        // 解锁等级
        int _cachedAcceptLevel = -1;
        public int AcceptLevel
        {
            get
            {
                // -1 means not yet computed, so whatever Condition holds at the first read decides
                // the value kept afterwards.
                if (_cachedAcceptLevel < 0) {
                    _cachedAcceptLevel = RequimentUtils.getMinLevel(Condition);
                }

                return _cachedAcceptLevel;
            }
        }


        bool _isSpecRecipe;
        public bool IsSpecialConditions()
        {
            return _isSpecRecipe;
        }
    }
}
