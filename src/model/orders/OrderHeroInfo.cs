/*
 * Describes a hero available for orders: ids, groups, icon, name text and conditions. IsAccept
 * passes when no condition group is set, and otherwise returns the group's current isTrue.
 */
using Brirerix.conditions;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.model.orders
{

    public class OrderHeroInfo
    {
        public int Id;
        public int ObjectId;
        public List<string> Groups;
        public AssetLink Icon;
        public ConditionsGroup Conditions;
        public TextData NameLink;

        public bool IsAccept()
        {
            return Conditions == null || Conditions.isTrue;
        }
    }
}
