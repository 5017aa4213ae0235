/*
 * Carries one drop request from DropCallDataFactory to the drop commands.
 */
using System.Collections.Generic;
using Brirerix.items;
using UnityEngine;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.controller.drop {
    public class DropPlusCallData {
        public DropPlusCallTypes Type = DropPlusCallTypes.PlantAward;
        public List<DropPlusItemData> Items;
        public float scaleModifier = 1f;
        public Vector3 StartWorldUIPosition;
        /// <summary>
        /// Seconds of delay; DropCmds.Plus copies it into the command's Delay.
        /// </summary>
        public float StartDelay;
        public BrirerixObjectMediator ObjMediator;

    }

}
