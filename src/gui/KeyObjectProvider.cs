/*
 * Keeps a map from key strings to registered IKeyObject instances and sets each object's
 * IsRegisteredInLinkProvider flag. It dispatches the key on ObjRegistered or ObjUnregistered as
 * objects are added and removed.
 */
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.gui
{
    public class KeyObjectProvider
    {
        // Соответствия активных контролов и их Id.
        public Dictionary<string, IKeyObject> Links = new Dictionary<string, IKeyObject>();

        // Сигнал для оповещения о регистрации нового элемента
        public DictionarySignal<string> ObjRegistered = new DictionarySignal<string>();
        // Сигнал для оповещения о разрегистрации элемента
        public DictionarySignal<string> ObjUnregistered = new DictionarySignal<string>();


        /// <summary>
        /// Scans the keys one by one and returns null for a key that is absent or null.
        /// </summary>
        public IKeyObject GetObject(string key)
        {
            foreach(var item in Links.Keys)
            {
                if (item == key)
                {
                    return Links[item];
                }
            }
            return null;
        }

        public void Register(IKeyObject target)
        {
            if(target == null) { return; }
            string key = target.GetObjectKey();
            // Null or empty keys are skipped. A second object with an existing key replaces the
            // first one, and the signal fires again.
            if (!string.IsNullOrEmpty(key))
            {
                target.IsRegisteredInLinkProvider = true;
                Links[key] = target;
                ObjRegistered.dispatch(key);
            }
        }

        public void Unregister(IKeyObject target)
        {
            if (target == null) { return; }
            var key = target.GetObjectKey();
            if (key == null) { return; }

            target.IsRegisteredInLinkProvider = false;
            // The entry is removed only if it holds this same object, but ObjUnregistered fires
            // whenever the key is present.
            if (Links.ContainsKey(key))
            {
                if(Links[key] == target)
                    Links.Remove(key);
                ObjUnregistered.dispatch(target.GetObjectKey());
            }
        }
    }
}
