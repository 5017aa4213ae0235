/*
 * Tracks locks and loading markers as sets of integer keys in dictionaries created on first use. A
 * lock type is locked while any key is held under it, and loading is in use while any key is
 * registered. Locking the same key twice needs only one unlock.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy {
  public class LockProxy {
    private Dictionary<LockType, LockKeys> _map;

    public void Lock (LockType type, int key) {
      if (_map == null) {
        _map = new Dictionary<LockType, LockKeys> ();
      }
      if (!_map.ContainsKey (type)) {
        _map[type] = new LockKeys ();
      }
      _map[type].Lock (key);
    }

    public void Unlock (LockType type, int key) {
      if (_map == null || !_map.ContainsKey (type)) {
        return;
      }
      _map[type].Unlock (key);
    }

    /// <summary>
    /// A type whose keys were all unlocked keeps an empty LockKeys entry, and that entry reports
    /// unlocked.
    /// </summary>
    public bool IsLocked (LockType type) {
      return _map != null && _map.ContainsKey (type) && _map[type].IsLocked;
    }

    private Dictionary<int, bool> _loading;

    public void UseLoading (int key) {
      if (_loading == null) {
        _loading = new Dictionary<int, bool> ();
      }
      _loading[key] = true;
    }

    public void RemoveLoading (int key) {
      if (_loading == null || !_loading.ContainsKey (key)) {
        return;
      }
      _loading.Remove (key);
    }

    public bool IsLoadingUsed => _loading != null && _loading.Count > 0;

    /// <summary>
    /// A key set for one type; every stored value is true, so only whether a key is present
    /// matters.
    /// </summary>
    private class LockKeys {
      private Dictionary<int, bool> _keys;

      public void Lock (int key) {
        if (_keys == null) {
          _keys = new Dictionary<int, bool> ();
        }
        _keys[key] = true;
      }

      public void Unlock (int key) {
        if (_keys == null || !_keys.ContainsKey (key)) {
          return;
        }
        _keys.Remove (key);
      }

      public bool IsLocked => _keys != null && _keys.Count > 0;
    }
  }
}
