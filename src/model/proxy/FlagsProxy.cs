/*
 * Tracks visibility at two levels: a global flag that is visible only while no integer key is
 * hidden, and a set of object models whose flags are hidden. An object's flag shows only if both
 * allow it.
 */
using System.Collections.Generic;
using Brirerix.objects;

namespace Brirerix.model.proxy {
  public class FlagsProxy {
    private Dictionary<int, bool> _visible;

    /// <summary>
    /// Becomes true again once every hidden key has been shown.
    /// </summary>
    public bool Visible => _visible == null || _visible.Count == 0;

    // ==> Object flags
    private readonly HashSet<BrirerixObjectModel> _objectsWithHiddenFlags = new HashSet<BrirerixObjectModel> ();

    public bool IsObjectFlagVisible (BrirerixObjectModel objectModel) {
      return Visible && !_objectsWithHiddenFlags.Contains (objectModel);
    }

    public void HideObjectFlag (BrirerixObjectModel objectModel) {
      _objectsWithHiddenFlags.Add (objectModel);
    }

    public void ShowObjectFlag (BrirerixObjectModel objectModel) {
      _objectsWithHiddenFlags.Remove (objectModel);
    }
    // <== Object flags

    public void Show (int key) {
      _visible?.Remove (key);
    }

    public void Hide (int key) {
      if (_visible == null) {
        _visible = new Dictionary<int, bool> ();
      }
      _visible[key] = false;
    }
  }
}
