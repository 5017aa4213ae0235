/*
 * Declares the UI mediator contract: a UiMediatorState of Init, Enabled, Disabled or Destroyed,
 * initialization under an optional parent either alone or with a given view, an Inited promise,
 * enable and disable signals and a destroyed promise. It also accepts data, keyed activity changes
 * and animations.
 */
using Brirerix.controller.behaviors;
using Brirerix.gui.core.animations;
using org.osflash.signals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls
{
    public enum UiMediatorState
    {
        Init,
        Enabled,
        Disabled,
        Destroyed
    }
    public interface IUIMediator : IKeyObject
    {
        GameObject gameObject { get; }
        CompAnimatorUtil Animations { get; }

        UiMediatorState State { get; }

        GameObject Prototype { get; set; }

        bool IsInited { get; }
        bool IsIniting { get; set; }

        void Initialize(Transform parent = null);
        void Initialize(GameObject view, Transform parent = null);

        Promise Inited { get; }
        Signal OnEnabled { get; }
        Signal OnDisabled { get; }
        Promise OnDestroyed { get; }

        void Destroy(bool destroyGameObject = true);
        
        void Disable();
        void Enable();

        void ResetAnimations();

        void ChangeActive(bool value, string key = "native");

        void AcceptData(object data);

        /// <summary>
        /// GetBehavior is constrained to CustomBehavior subtypes, the same base type that
        /// AddBehavior, RemoveBehavior and DestroyBehavior accept.
        /// </summary>
        T GetBehavior<T>() where T : CustomBehavior;
        void AddBehavior(CustomBehavior behavior);
        void RemoveBehavior(CustomBehavior behavior);
        void DestroyBehavior(CustomBehavior behavior);
    }
}
