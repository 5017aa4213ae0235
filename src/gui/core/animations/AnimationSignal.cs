/*
 * Signals keyed by animator state. A state name and layer are joined as layer.key and hashed with
 * Animator.StringToHash, the same form as AnimatorStateInfo.fullPathHash. With the default layer,
 * key Open becomes the hash of Base Layer.Open. The first class takes listeners with no argument;
 * the second takes listeners with one argument.
 */
using System;

namespace Brirerix.gui.core.animations
{
    public class AnimationSignal : org.osflash.signals.DictionarySignal<Int32>
    {
        public org.osflash.signals.Slot add(Action listener, string key, string layer = "Base Layer")
        {
            // add, addOnce and remove must use the same key and layer, because only the hash
            // reaches the underlying dictionary signal.
            return this.add(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }

        public org.osflash.signals.Slot addOnce(Action listener, string key, string layer = "Base Layer")
        {
            return this.addOnce(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }

        public org.osflash.signals.Slot remove(Action listener, string key, string layer = "Base Layer")
        {
            return this.remove(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }
    }

    public class AnimationSignal <T1>: org.osflash.signals.DictionarySignal<Int32, T1>
    {
        public org.osflash.signals.Slot<T1> add(Action<T1> listener, string key, string layer = "Base Layer")
        {
            return this.add(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }

        public org.osflash.signals.Slot<T1> addOnce(Action<T1> listener, string key, string layer = "Base Layer")
        {
            return this.addOnce(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }

        public org.osflash.signals.Slot<T1> remove(Action<T1> listener, string key, string layer = "Base Layer")
        {
            return this.remove(listener, UnityEngine.Animator.StringToHash($"{layer}.{key}"));
        }
    }
}
