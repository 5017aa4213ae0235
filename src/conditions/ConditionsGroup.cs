/*
 * Wraps an optional BaseConditionStruct and answers questions about it, treating a missing
 * condition as satisfied. isTrue, declineConditions and conditionsList delegate to the wrapped
 * struct. declineConditionsByType narrows the declined list by key through conditionsByType. A
 * source string can be stored beside the condition.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.conditions {
    public class ConditionsGroup {
        string _source;
        BaseConditionStruct _condition;
        public ConditionsGroup(BaseConditionStruct condition) {
            this._condition = condition;
        }

        public virtual bool isTrue {
            get {
                // A null condition counts as passing, so a group built without one never blocks.
                if (_condition == null) {
                    return true;
                } else {
                    return _condition.isTrue;
                }
            }
        }

        public virtual List<BaseCondition> declineConditions {
            get {
                // Gives null rather than an empty list when there is no condition.
                return _condition != null ? _condition.declineConditions() : null;
            }
        }
	
        public virtual string source {
            get {
                return this._source;
            }
            set {
                this._source = value;
            }
        }

        public override string ToString() {
            return "ConditionsGroup";
        }
        
        
        public virtual List<BaseCondition> declineConditionsByType(string type) {
            if (_condition != null) {
                return this.conditionsByType(this.declineConditions, type);
            }
            return null;
        }
        
        /// <summary>
        /// Keeps entries whose key equals type; for keys a, b, a and type a the result holds two
        /// entries. Returns null if data is null or empty or nothing matches.
        /// </summary>
        public virtual List<BaseCondition> conditionsByType(List<BaseCondition> data, string type) {
            if (data == null || data.Count == 0) {
                return null;
            }

            List<BaseCondition> result = null;
            for (int i = 0; i < data.Count; i++) {
                if (data[i].key == type) {
                    if (result == null) {
                        result = new List<BaseCondition>();
                    }
                    result.Add(data[i]);
                }
            }
            return result;
        }
        
        public virtual List<BaseCondition> conditionsList(string[] types) {
            return this._condition != null ? this._condition.conditionsList(types) : null;
        }

        public List<BaseCondition> conditionsList() {
            // Passes null types, leaving its handling to the struct's conditionsList.
            return this.conditionsList(null);
        }
    }
}
