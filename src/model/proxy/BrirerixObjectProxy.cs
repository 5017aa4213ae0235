/*
 * A registry of ObjectInfo records keyed by their Id, with a direct lookup by id and a linear scan
 * by ModuleId. It also holds a settable NextObjectUid counter that starts at 100001, and the
 * methods here never change it.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.confs;

namespace Brirerix.model.proxy {
  public class BrirerixObjectProxy {
    private int _nextObjectUid = 100001;
    private readonly Dictionary<int, ObjectInfo> _objects = new Dictionary<int, ObjectInfo> ();
    public IEnumerable<ObjectInfo> Objects => _objects.Values;

    public int NextObjectUid {
      get { return _nextObjectUid; }
      set { _nextObjectUid = value; }
    }
    /// <summary>
    /// Returns the first record found with this ModuleId while enumerating, or null.
    /// </summary>
    public ObjectInfo GetObjectInfo (ModuleId moduleId) {
      foreach (var info in _objects.Values) {
        if (info.ModuleId == moduleId) {
          return info;
        }
      }
      return null;
    }

    public void AddObjectInfo (ObjectInfo info) {
      // A record whose Id is already present replaces the old one.
      _objects[info.Id] = info;
    }

    public ObjectInfo GetObjectInfo (int id) {
      return _objects.Get (id);
    }
  }
}
