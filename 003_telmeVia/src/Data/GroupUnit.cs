/*
 * Turns a flat list of GroupReport rows into a tree of GroupUnit nodes linked by parent id.
 * generateTree builds every node, stores them in the static groupDict and groupList, and returns
 * the roots; each call replaces both statics.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CrossCompileSharing.Data;

namespace telmeVia.Data
{
    public class GroupUnit {
        /// <summary>
        /// Both statics are filled by generateTree; before its first call they are null.
        /// </summary>
        public static Dictionary<long, GroupUnit> groupDict;
        public static ObservableCollection<GroupUnit> groupList;

        List<GroupUnit> children;
        public List<GroupUnit> Children {
            get { return children; }
            private set { children = value; }
        }

        long groupId;
        public long GroupId {
            get { return groupId; }
            set { groupId = value; }
        }

        string groupName;
        public string GroupName {
            get { return groupName; }
            set { groupName = value; }
        }

        long? parentGroupID;
        public long? ParentGroupID {
            get { return parentGroupID; }
            set { parentGroupID = value; }
        }


        /// <summary>
        /// Private, so only this class creates nodes; Children starts empty, never null.
        /// </summary>
        GroupUnit() {
            Children = new List<GroupUnit>();
        }


        public static ObservableCollection<GroupUnit> generateTree(ObservableCollection<GroupReport> inputGroups) {
            var queryList = from ab in inputGroups 
                            select new { 
                                Id = ab.Id, 
                                ParentId = ab.ParentId, 
                                GroupSet = new GroupUnit {
                                                    GroupId = ab.Id,
                                                    ParentGroupID = ab.ParentId,
                                                    GroupName = ab.Name
                                } };

            var list = queryList.ToList();

            // Duplicate Ids make ToDictionary throw an ArgumentException.
            groupDict = list.ToDictionary((e) => e.Id, (t) => t.GroupSet);
            groupList = new ObservableCollection<GroupUnit>();

            foreach(var elem in list) {
                if(elem.ParentId != null) {
                    // A ParentId absent from the input throws KeyNotFoundException. Example: rows
                    // 1 (no parent), 2 and 3 (parent 1) give roots [1] with Children [2, 3], in
                    // input order.
                    groupDict[elem.ParentId.Value].Children.Add(elem.GroupSet);
                }
                else {
                    groupList.Add(elem.GroupSet);
                }
            }

            return groupList;
        }
    }
}
