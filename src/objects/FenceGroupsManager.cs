/*
 * Sorts fence pieces into straight runs on the grid and keeps them consistent as pieces come and
 * go. AddObject finds the runs whose box touches the new cell. It then starts a run, extends one,
 * or merges two collinear runs through the new piece into a fresh group. RemoveObject takes a
 * piece out of its run and then drops, shrinks or splits that run around the removed cell. Merges
 * and splits build new groups, so the FenceGroupId of each piece in them changes.
 */
using System.Collections.Generic;
using Glib.utils;
using System;

namespace Brirerix.objects
{
    public class FenceGroupsManager
    {
        /// <summary>
        /// Static, so ids keep increasing across all manager instances; the counter is
        /// pre-incremented, so the first id handed out is 1.
        /// </summary>
        private static int _groupIdCounter = 0;

        private static int getNewGroupId()
        {
            return ++_groupIdCounter;
        }

        private readonly Dictionary<int, FenceGroup> _groups = new Dictionary<int, FenceGroup>();

        /// <summary>
        /// Scratch list shared by all instances and cleared at the start of each AddObject call, so
        /// its contents only hold until the next call.
        /// </summary>
        private static readonly List<FenceGroup> TmpGroups = new List<FenceGroup>(32);

        public List<FenceGroup> Groups
        {
            // Returns a new list each time, so callers can change it without touching the
            // dictionary.
            get { return new List<FenceGroup>(_groups.Values); }
        }

        public FenceGroup GetGroup(int id)
        {
            return _groups.Get(id);
        }

        /// <summary>
        /// Returns false as soon as any run's box already covers the cell.
        /// </summary>
        public bool CanAddObject(FenceObjectModel fenceObjectModel)
        {
            var x = fenceObjectModel.FenceX;
            var y = fenceObjectModel.FenceY;

            foreach (var group in _groups.Values)
            {
                if (group.ContainsPoint(x, y)) {
					return false;
				}
            }
            return true;
        }

        public bool AddObject(FenceObjectModel fenceObjectModel)
        {
            // A piece that is already in a group makes this throw, so it has to be removed before
            // it is added again.
            if (fenceObjectModel.FenceGroupId != -1)
            {
                throw new Exception("fenceObjectModel.FenceGroupId != -1. fenceObjectModel.FenceGroupId=" + fenceObjectModel.FenceGroupId);
            }

            var adjacentGroups = TmpGroups;
            adjacentGroups.Clear();

            var x = fenceObjectModel.FenceX;
            var y = fenceObjectModel.FenceY;

            foreach (var group in _groups.Values)
            {
                if (group.ContainsPoint(x, y))
                {
                    // An occupied cell returns false before any group is changed.
                    return false;
                }
                if (group.IsAdjacentPoint(x, y))
                {
                    adjacentGroups.Add(group);
                }
            }

            // With no neighbour the piece starts a new run. With one neighbour it joins that run,
            // which can also give a lone piece its orientation.
            if (adjacentGroups.Count <= 1)
            {
                var addGroup = adjacentGroups.Count == 0 ? CreateNewGroup() : adjacentGroups[0];
                addGroup.Add(fenceObjectModel);
                UpdateGroupContainer(addGroup);
                return true;
            }
            else if (adjacentGroups.Count > 4)
            {
                throw new System.Exception("too many adjacent groups");
            }
            else
            {
                // 1 | 2
                // - + -
                // 3 | 4

                FenceGroup group1 = null;
                FenceGroup group2 = null;
                FenceGroup group3 = null;
                FenceGroup group4 = null;

                for (int i = 0; i < adjacentGroups.Count; i++)
                {
                    // Example: for a new cell (5,5) with lone pieces at (5,4) and (5,6), neither
                    // piece lies left or right of the cell, so both fill slots 1 and 2.
                    var g = adjacentGroups[i];
                    // Vertical runs fill slots 1 and 2 and horizontal runs fill slots 3 and 4; a
                    // single piece counts by the side it lies on, and runs beyond two of one kind
                    // are ignored.
                    var isVert = g.Objects.Count == 1
                        ? !(g.ContainsPoint(x - 1, y) || g.ContainsPoint(x + 1, y))
                        : g.IsVertical;
                    if (isVert)
                    {
                        if (group1 == null)
                        {
                            group1 = g;
                        }
                        else if (group2 == null)
                        {
                            group2 = g;
                        }
                    }
                    else
                    {
                        if (group3 == null)
                        {
                            group3 = g;
                        }
                        else if (group4 == null)
                        {
                            group4 = g;
                        }
                    }
                }

                // When there is a full pair on both axes, the horizontal pair wins and the
                // vertical pair is left as it was.
                var haveHoriz = group3 != null && group4 != null;
                var haveVert = group1 != null && group2 != null;

                if (haveHoriz || haveVert)
                {
                    var addGroup = haveHoriz ? group3 : group1;
                    var mergeGroup = haveHoriz ? group4 : group2;

                    // The piece joins the first run before the merge, so the combined run spans
                    // both runs and the new cell, e.g. y 4 to 6 in the example above.
                    addGroup.Add(fenceObjectModel);

                    var mergedGroup = MergeGroups(addGroup, mergeGroup);

                    UpdateGroupContainer(mergedGroup);
                    return true;
                }
                else
                {
                    // With at most one run per axis, such as one above and one to the left, the
                    // piece joins the horizontal run if there is one, otherwise the vertical one.
                    // The other run stays separate.
                    if (group3 != null)
                    {
                        group3.Add(fenceObjectModel);
                        UpdateGroupContainer(group3);
                    }
                    else if (group1 != null)
                    {
                        group1.Add(fenceObjectModel);
                        UpdateGroupContainer(group1);
                    }
                }
                if (fenceObjectModel.FenceGroupId == -1) throw new System.Exception("failed to add fence to group");

                return true;
            }
        }

        /// <summary>
        /// Copies both runs into a fresh group before removing them, because RemoveGroup clears
        /// their Objects lists; every copied piece gets the new group's id.
        /// </summary>
        private FenceGroup MergeGroups(FenceGroup g1, FenceGroup g2)
        {
            var newGroup = CreateNewGroup();

            foreach (var fenceObject in g1.Objects)
            {
                newGroup.Add(fenceObject);
            }
            foreach (var fenceObject in g2.Objects)
            {
                newGroup.Add(fenceObject);
            }
            RemoveGroup(g1);
            RemoveGroup(g2);

            return newGroup;
        }

        public void RemoveObject(FenceObjectModel fenceObjectModel)
        {
            // An ungrouped piece is ignored, so a second removal of the same piece does nothing.
            if (fenceObjectModel.FenceGroupId == -1)
            {
                return;
            }

            FenceGroup group;
            // An id with no registered group throws, and so does a group that doesn't hold the
            // piece.
            if (!_groups.TryGetValue(fenceObjectModel.FenceGroupId, out group))
            {
                throw new Exception("group not found FenceGroupId:" + fenceObjectModel.FenceGroupId);
            }
            if (group == null)
            {
                throw new Exception("group is null FenceGroupId:" + fenceObjectModel.FenceGroupId);
            }
            var index = group.Objects.IndexOf(fenceObjectModel);
            if (index == -1)
            {
                throw new Exception("group does not contain object. FenceGroupId:" + fenceObjectModel.FenceGroupId);
            }
            group.Objects.FastRemove(index);
            // Marks the piece as ungrouped so it can be passed to AddObject again.
            fenceObjectModel.FenceGroupId = -1;

            if (group.Objects.Count == 0)
            {
                RemoveGroup(group);
            }
            // case: dont need to split the group (single element or maybe border)
            else
            {

                var x = fenceObjectModel.FenceX;
                var y = fenceObjectModel.FenceY;
                // The box here still comes from before the removal, so this asks whether the piece
                // sat at an end of the run. Removing an end only shrinks the box.
                if (group.IsBorderPoint(x, y))
                {
                    group.UpdateSize();
                    UpdateGroupContainer(group);
                }
                else
                {

					// Orientation is read before the old group is dropped; each new group works
					// out its own box as pieces are added.
					var isVertical = group.IsVertical;
                    var newGroup1 = CreateNewGroup();
                    var newGroup2 = CreateNewGroup();
                    for (int j = 0; j < group.Objects.Count; j++)
                    {
                        var fobj = group.Objects[j];
                        // Example: removing y=4 from a vertical run at x=3 spanning y 2 to 6 puts
                        // y 2 and 3 in newGroup1 and y 5 and 6 in newGroup2.
                        if (isVertical ? fobj.FenceY < y : fobj.FenceX < x)
                        {
                            newGroup1.Add(fobj);
                        }
                        else
                        {
                            newGroup2.Add(fobj);
                        }
                    }

                    RemoveGroup(group);

					UpdateGroupContainer(newGroup1);
                    UpdateGroupContainer(newGroup2);
                }
            }
        }

        private void UpdateGroupContainer(FenceGroup group)
        {
        }

        private void RemoveGroup(FenceGroup group)
        {
            // Clears the list but leaves the FenceGroupId of the pieces alone; the merge and split
            // paths reassign those ids by adding the pieces to new groups.
            group.Objects.Clear();
            _groups.Remove(group.Id);
            group.Dispose();
        }

        private FenceGroup CreateNewGroup()
        {
            // The group is registered before it holds any piece. While it is empty its width is 0,
            // so ContainsPoint finds nothing in it.
            var groupId = getNewGroupId();
            var newGroup = new FenceGroup(groupId);
            _groups[groupId] = newGroup;
            return newGroup;
        }
    }
}
