/*
 * Commands on the box slots, addressed by slot index. SetBoxInSlot reports whether the item got a
 * slot; when it returns false, balancer award collection hands the item to the resource commands
 * instead.
 */
namespace Brirerix.controller.box
{
    using UnityEngine;
    using Brirerix.items;

    public interface IBoxCmds
    {
        void Init();
        void Activate();
        void Collect(int slotIndex);
        bool SetBoxInSlot(ItemPoint item);
        void ForceCraft(int slotIndex, RectTransform dropPosition);
        void Skip(int slotIndex, RectTransform dropPosition);
        void RemoveTimeHandler(int slotIndex);
        void AddTimeHandler(int slotIndex);
        void StartCraft(int slotIndex);
        void ActualTime(int slotIndex);
        void ShowUI();
        void SlotClicked(int slotIndex, Transform position);
        void CloseBoxPopup();
    }
}
