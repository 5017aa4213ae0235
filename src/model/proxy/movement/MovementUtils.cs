/*
 * FindPath turns a task into map points: either along a grid path found by a walk checker that
 * avoids the "no_walk" zone, or straight to the target cell. FindFlip decides a flip flag from the
 * angle of travel. InitTask fills in a task's object and target cell.
 */
using System;
using System.Collections.Generic;
using Glib.pathFinder;
using Brirerix.confs.map;
using Brirerix.locations;
using Brirerix.locations.cellCheckers;
using Brirerix.objects;
using UnityEngine;

namespace Brirerix.model.proxy.movement {
  public class MovementUtils {

    private const int A0 = 0;
    private const int A180 = 180;
    private const int A45 = 45;
    private const int A90 = 90;
    private const int A225 = 225;
    private const int A270 = 270;
    private const int A360 = 360;
    private const int MAX_ITERATIONS = 1000;

    /// <summary>
    /// A single static checker is reused, and it receives the current zone and grid before each
    /// search.
    /// </summary>
    private static readonly CellChecker_Walk _cellChecker = new CellChecker_Walk ();
    public static List<Vector3> FindPath (MapAreaInfoManager areaInfoManager, ILocation location, MovementTask task, int currentCellX, int currentCellY) {
      if (task.UsePathFinder) {
        _cellChecker.noWalkZone = areaInfoManager.GetMapZone ("no_walk");
        _cellChecker.grid = location.Grid;
        var path = location.PathFinder.findPath (
          currentCellX,
          currentCellY,
          task.TargetCellX,
          task.TargetCellY,
          _cellChecker,
          new Path (),
          MAX_ITERATIONS
        );

        // Path cells equal to the start are dropped. An empty result, or one that held only the
        // start, falls back to the single target point, as does a task with UsePathFinder off.
        if (path.Length > 0) {
          var points = new List<Vector3> ();
          for (var i = 0; i < path.Length; ++i) {
            var point = path.GetPoint (i);
            if (point.X != currentCellX || point.Y != currentCellY) {
              points.Add (GameGrid.IsoCellToMapCoors (point.X, point.Y));
            }
          }
          if (points.Count > 0) {
            return points;
          }
        }
      }
      return new List<Vector3> { GameGrid.IsoCellToMapCoors (task.TargetCellX, task.TargetCellY) };
    }

    public static bool FindFlip (float currentX, float currentY, float targetX, float targetY, bool currentFlip = false, int baseDelta = 5) {
      // The angle is scaled by 180/π and truncated to whole degrees. Within baseDelta of 90 or
      // 270, the current flip is kept; other angles from 90 to 270 flip. For example, with a
      // baseDelta of 5, 88 keeps currentFlip, 120 gives true and 30 gives false.
      var angle = (int) (Mat.Angle (currentX, currentY, targetX, targetY) * 180 / Math.PI);
      if (A90 - baseDelta <= angle && angle <= A90 + baseDelta) {
        return currentFlip;
      }
      if (A270 - baseDelta <= angle && angle <= A270 + baseDelta) {
        return currentFlip;
      }
      if (angle >= A90 && angle <= A270) {
        return true;
      }
      return false;
    }

    public static MovementTask InitTask (BrirerixObjectModel objectModel, int targetX, int targetY) {
      var task = new MovementTask {
        ObjectModel = objectModel, TargetCellX = targetX, TargetCellY = targetY
      };
      return task;
    }
  }
}
