/*
 * Task transition contract: started, reset, and polled through IsDone for completion.
 */
namespace Brirerix.controller.behaviors.taskTransitions {
    public interface ITaskTransition {
        int[] SettingGroups { get; }
        int[] FindingGroups { get; }
        void Start();
        void Reset();
        bool IsDone();
    }
}
