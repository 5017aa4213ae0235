/*
 * Holds level progression data: the current and waiting level, LevelInfo per level, posting
 * strings and the levels marked as initiated. The XP helpers read need_xp and border_xp.
 * GetLevelUpXP feeds NeedXpByLevels, which feeds DeltaXp.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.confs;

namespace Brirerix.model.proxy {
  public class LevelsProxy {
    public int Level;
    public int WaitingLevel;
    public Dictionary<int, LevelInfo> Levels = new Dictionary<int, LevelInfo> ();
    public List<string> Postings = new List<string> ();
    public Dictionary<int, bool> InitiatedLevel = new Dictionary<int, bool> ();

    public bool IsLevelInitiated (int level) {
      return InitiatedLevel.ContainsKey (level) || level <= Level;
    }
    public LevelInfo GetLevelInfo (int level) {
      return Levels.Get (level);
    }
    /// <summary>
    /// Cycles through Postings, wrapping from the last entry to the first; a value not in the list
    /// falls back to Mat.RandomElement.
    /// </summary>
    public string GetNextPosting (string last) {
      var ind = Postings.IndexOf (last);
      if (ind >= 0) {
        if (ind >= Postings.Count - 1) {
          return Postings[0];
        }
        return Postings[ind + 1];
      }
      return Mat.RandomElement (Postings);
    }
    public bool IsLast (int level) {
      // A level with no record for its successor counts as last and needs 0 XP to level up.
      return GetLevelInfo (level + 1) == null;
    }
    private int NeedXpByLevels (int from, int to) {
      if (to <= from) {
        return 0;
      }
      // Sums the level-up XP of levels from through to-1; for example, from 2 to 4 adds
      // GetLevelUpXP(2) and GetLevelUpXP(3).
      var cnt = to - from;
      var val = 0;
      for (var i = 1; i <= cnt; ++i) {
        val += GetLevelUpXP (from + i - 1);
      }
      return val;
    }
    public int DeltaXp (int level, int xp, int level2, int xp2) {
      // For example, if 250 XP lies between the levels, xp is 30 and xp2 is 20, the result is
      // 250-30+20=240; below zero the result is clamped to 0.
      var delta = NeedXpByLevels (level, level2) - xp + xp2;
      if (delta < 0) {
        return 0;
      }
      return delta;
    }
    public int GetLevelUpXP (int level) {
      if (level < 0) {
        return 0;
      }
      return IsLast (level) ? 0 : GetLevelInfo (level).need_xp;
    }
    public int CheckXPBorder (int current_xp, int mod, int current, int next) {
      if (mod > 0) {
        var curLInfo = GetLevelInfo (current);
        var nextLInfo = GetLevelInfo (next);
        if (nextLInfo != null && curLInfo != null) {
          // Caps a positive gain at need_xp of current plus border_xp of next; for example, 80+50
          // against 100+20 overflows by 10, so 40 is returned.
          var next_xp = current_xp + mod - (curLInfo.need_xp + nextLInfo.border_xp);
          if (next_xp > 0) {
            return mod - next_xp > 0 ? (mod - next_xp) : 0;
          }
        }
      }
      return mod;
    }
    public int GetBorderXP (int level) {
      return GetLevelInfo (level) != null ? GetLevelInfo (level).border_xp : 0;
    }
  }
}
