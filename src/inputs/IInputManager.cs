using UnityEngine;

namespace Brirerix.inputs
{
    /// <summary>
    /// Declares input handling with Init, Update, a TouchHelper, and touches read by index
    /// alongside TouchesCount.
    /// </summary>
    public interface IInputManager
    {
        void Init();
        void Update();

        TouchHelper TouchHelper { get; }

        int TouchesCount { get; }

        Touch GetTouch(int index);
    }
}
