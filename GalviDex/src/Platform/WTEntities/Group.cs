/*
 * Maps rows of the Groups table to entity objects and lists, and keeps a process-wide cache of
 * which Pos slots are taken under each parent. GroupBase holds the name and remark columns that
 * all group shapes share. Group adds hierarchy (GroupID), ordering (Pos), flags and a picture, and
 * ListableGroup adds the owner's description for display. Each list class supplies its SQL through
 * GetQuery, and loaded rows are filled through the FillDataFromSource chain, where every override
 * calls the base first. A null parent GroupID marks a top-level group, both in the SQL filters and
 * in the position cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTBLs;
using GalviDex.LanriNor_UI;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Entity over the Groups table keyed by ID, carrying only the columns every group view needs;
    /// Group and ListableGroup extend it with the rest.
    /// </summary>
    [DBTable("Groups", "ID", KeyName = "ID")]
    public class GroupBase : FKOwner
    {
        [DBFieldString]
        public string Name1 { get; set; }

        /// <summary>
        /// The inherited Name is backed by Name1, so setting either one changes both.
        /// </summary>
        public override string Name { get => Name1; set => Name1 = value; }

        private string _Name2;
        [DBFieldString]
        public string Name2 { get => _Name2; set => _Name2 = value; }

        private string _Rem1;
        [DBFieldString]
        public string Rem1 { get => _Rem1; set => _Rem1 = value; }

        private string _Rem2;
        [DBFieldString]
        public string Rem2 { get => _Rem2; set => _Rem2 = value; }

        /// <summary>
        /// Prefixes a non-empty part with " - " and turns null or empty into nothing, so a missing
        /// part leaves no dangling separator.
        /// </summary>
        string Pfx(string s) => string.IsNullOrEmpty(s) ? "" : " - " + s;
        /// <summary>
        /// Joins the four text fields; for Name1 "Bolts", Name2 null, Rem1 "M6" and Rem2 "" it
        /// yields "Bolts - M6".
        /// </summary>
        public string Descr => Name1 + Pfx(Name2) + Pfx(Rem1) + Pfx(Rem2);

        public GroupBase() : base()
        {
        }

        public GroupBase(WTDataProvider _wtdp = null, int id = 0) : base(_wtdp, id)
        {
        }

        public override void FillDataFromSource(DataRow dr)
        {
            // The base fills its own columns first, and the four text columns follow.
            base.FillDataFromSource(dr);
            Name1 = WTDataProvider.GetFieldValue<string>(dr, "Name1");
            Name2 = WTDataProvider.GetFieldValue<string>(dr, "Name2");
            Rem1 = WTDataProvider.GetFieldValue<string>(dr, "Rem1");
            Rem2 = WTDataProvider.GetFieldValue<string>(dr, "Rem2");

        }

        /// <summary>
        /// Copies the shared columns from a full Group, including its ID, so the result refers to
        /// the same row.
        /// </summary>
        public virtual void FillDataFromGroup(Group group)
        {
            ID = group.ID;
            Name1 = group.Name1;
            Name2 = group.Name2;
            Rem1 = group.Rem1;
            Rem2 = group.Rem2;
            OwnerNr = group.OwnerNr;
        }

        /// <summary>
        /// Runs a COUNT query of Parts joined on GroupID every time it is read, so the value is
        /// never cached and each read costs a round trip.
        /// </summary>
        public int AttachedPartsQuantity
        {
            get
            {
                using (var dst = WTDP.OpenDataset(string.Format("SELECT COUNT(Parts.ID) AS AttachedParts FROM Groups INNER JOIN Parts ON Parts.GroupID=Groups.ID WHERE Groups.ID={0}", ID)))
                {
                    return dst.GetFieldValue<int>("AttachedParts");
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, Name1='{1}', Name2='{2}'", base.ToString(), Name1, Name2);
        }
    }

    /// <summary>
    /// Full group row; it maps the same Groups table as GroupBase and adds hierarchy, ordering,
    /// flags and the picture.
    /// </summary>
    [DBTable("Groups", "ID", KeyName = "ID")]
    public class Group : GroupBase,
        IUpdatableFromCat, IHasBLOBMember, ITempSettingBound, ISettingBound
    {
        #region Fields

        /// <summary>
        /// Parent group ID; null means the group is top-level.
        /// </summary>
        private int? _GroupID;
        private int _Pos;

        /// <summary>
        /// Событие изменения GroupID.
        /// </summary>
        public event EventHandler GroupIDChanged;
        /// <summary>
        /// Вызывает событие GroupIDChanged.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        protected virtual void OnGroupIDChanged(EventArgs e)
        {
            if (GroupIDChanged != null)
                GroupIDChanged(this, e);
        }

        [DBFieldNullableLong]
        public int? GroupID
        {
            get => _GroupID;
            set
            {
                // The event fires only on an actual change, so assigning the same parent again
                // notifies nobody.
                if (_GroupID != value)
                {
                    _GroupID = value;
                    OnGroupIDChanged(new EventArgs());
                }

            }
        }

        /// <summary>
        /// Exposes GroupID as a plain int where 0 stands for no parent: null reads as 0, writing 0
        /// stores null, and writing 12 stores 12.
        /// </summary>
        public int IntGroupID
        {
            get => Convert.ToInt32(GroupID ?? 0);
            set => GroupID = value == 0 ? default(int?) : value;
        }

        private bool _Active;

        private bool _UpperGroup;
        [DBFieldInt(DefaultValue = 1, Copyable = false)]
        public int Pos
        {
            get => _Pos;
            set => _Pos = value;
        }

        [DBFieldBool]
        public bool Active { get => _Active; set => _Active = value; }

        [DBFieldBool]
        public bool UpperGroup { get => _UpperGroup; set => _UpperGroup = value; }

        private byte[] _Pic;

        /// <summary>
        /// Событие изменения Pic.
        /// </summary>
        public event EventHandler<ValueEventArgs<byte[]>> PicChanged;
        /// <summary>
        /// Вызывает событие PicChanged.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        private void OnPicChanged(ValueEventArgs<byte[]> e)
        {
            if (PicChanged != null)
                PicChanged(this, e);
        }

        [DBFieldBLOB]
        public byte[] Pic
        {
            get => _Pic;
            set
            {
                // Unlike GroupID, the picture event fires on every assignment, even when the same
                // array is set again, and it carries the new value.
                _Pic = value;
                OnPicChanged(new ValueEventArgs<byte[]>(_Pic));
            }
        }
        #endregion

        #region Constructors
        public Group() : base()
        {
        }

        public Group(WTDataProvider _wtdp = null, int id = 0) : base(_wtdp, id)
        {
        }
        #endregion

        #region Methods
        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            // The values go through the property setters, so reading a row raises PicChanged and,
            // when the parent differs from the current one, GroupIDChanged.
            Pic = WTDataProvider.GetFieldValue<byte[]>(dr, "Pic");
            Pos = WTDataProvider.GetFieldValue<int>(dr, "Pos");
            GroupID = WTDataProvider.GetFieldValue<int?>(dr, "GroupID");
            Active = WTDataProvider.GetFieldValue<bool>(dr, "Active");
            UpperGroup = WTDataProvider.GetFieldValue<bool>(dr, "UpperGroup");
        }

        /// <summary>
        /// After the base preparation, SetKeyValue runs and OName is taken from the owner object,
        /// so the copy carries its owner's name.
        /// </summary>
        public override void PrepareThisForCopy()
        {
            base.PrepareThisForCopy();
            SetKeyValue();
            OName = owner.OName;
        }

        /// <summary>
        /// A mutable class rather than KeyValuePair, so that ReplaceCachedGroupPos can change Value
        /// in place on the element found in the cache.
        /// </summary>
        private class KVPair<TKey, TValue>
        {
            public TKey Key;
            public TValue Value;
            public KVPair(TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }
        }

        /// <summary>
        /// Shared cache of (parent GroupID, Pos) pairs for all groups, filled lazily by
        /// GetAllAvailablePositions and read or edited by every caller in the process.
        /// </summary>
        private volatile static List<KVPair<int?, int>> OccupiedPositionsList;

        private const string all_groups_positions_query = "SELECT GroupID, Pos FROM Groups ORDER BY GroupID, Pos;";

        /// <summary>
        /// Moves one cached slot from oldPos to newPos under the given parent without going back to
        /// the database. The cache must already be loaded and must hold that exact pair, or First
        /// throws; when several groups share the pair, only the first is changed.
        /// </summary>
        public static void ReplaceCachedGroupPos(int? GroupID, int oldPos, int newPos)
        {
            var target = OccupiedPositionsList.First(kv => kv.Key == GroupID && kv.Value == oldPos);
            target.Value = newPos;
        }

        /// <summary>
        /// Lists the free positions under this group's parent and counts the group's own Pos as
        /// free, so the group can keep its current slot.
        /// </summary>
        public List<TypeWrapper<int>> GetAvailablePositions(bool refreshFromDB = false)
            => GetAllAvailablePositions(GroupID, refreshFromDB, pos: Pos);

        public static List<TypeWrapper<int>> GetAllAvailablePositions(int? groupID = default, bool refreshFromDB = false, int? pos = default)
        {
            // The cache loads on first use or on request; after that it reflects only the database
            // state at load time plus edits made through ReplaceCachedGroupPos.
            if (refreshFromDB || OccupiedPositionsList == null)
            {
                // Uses the default data provider, not one supplied by the caller, so the cache
                // always reflects that provider's database.
                var dt = WTDataProvider.GetDefaultInstance().OpenDataTable(all_groups_positions_query);
                var enumDT = dt.AsEnumerable();

                // Each row becomes a (GroupID, Pos) pair; Pos is read as a 16-bit column value and
                // widened to int.
                OccupiedPositionsList = enumDT
                    .Select(dr => new KVPair<int?, int>(dr.Field<int?>("GroupID"), dr.Field<short>("Pos")))
                    .ToList();
            }

            // Holds the caller's own position so it can be removed from the occupied set: pos null
            // gives an empty range, and pos 3 gives just {3}.
            var ints = Enumerable.Range(pos ?? 1, pos == default ? 0 : 1);
            // Occupied positions under the requested parent, minus the caller's own slot.
            var idlist = OccupiedPositionsList
                .Where(kv => kv.Key == groupID)
                    .Select(kv => kv.Value)
                    .Except(ints)
                    .OrderBy(e => e);

            // Top-level groups choose from 1 to 100 and child groups from 1 to 10. For example,
            // groupID 5 with cached positions 1, 3 and 4 and pos 3 leaves idlist {1, 4}, so the
            // result is 2, 3, 5, 6, 7, 8, 9, 10.
            return TypeWrapper<int>.WrapList(Enumerable.Range(1, groupID == default ? 100 : 10).Except(idlist));
        }

        /// <summary>
        /// Checks that no two top-level groups share a Pos: the query returns one row for each
        /// duplicated position, so an empty result means the ordering is consistent.
        /// </summary>
        public static bool IsPosIntegrityOK(WTDataProvider wtdp)
        {
            using (var dst = wtdp.OpenDataset("SELECT COUNT(Pos) FROM Groups WHERE (GroupID Is NULL) GROUP BY Pos HAVING COUNT(Pos) > 1;"))
            {
                return dst.IsEmpty();
            }
        }

        /// <summary>
        /// Maximum Pos across all groups, whatever their parent.
        /// </summary>
        public static int GetMaxPos(WTDataProvider WTDP)
        {
            using (var dst = WTDP.OpenDataset("SELECT Max(Pos) AS MaxPos FROM Groups;"))
            {
                return dst.GetFieldValue<int>("MaxPos");
            }
        }
        /// <summary>
        /// Maximum Pos among the children of subtreeID, or among top-level groups when it is null.
        /// </summary>
        public static int GetMaxPosForSubtree(WTDataProvider WTDP, int? subtreeID)
        {
            using (var dst = WTDP.OpenDataset(string.Format("SELECT Max(Pos) AS MaxPos FROM Groups WHERE {0};", ListQueryFilter(subtreeID))))
            {
                return dst.GetFieldValue<int>("MaxPos");
            }
        }

        public static int GetIdByName(WTDataProvider wtdp, string groupName)

        {

            // Looks only at active top-level groups, and if several share the name, MAX picks the
            // highest ID. A null name is sent as an empty string, and the name is passed as a
            // parameter rather than formatted into the SQL.
            var dt = wtdp.OpenDataTable("SELECT MAX(ID) AS [ID] FROM Groups g WHERE GroupID IS NULL AND Name1 = @Name1 AND Active = 1", new string[] { "@Name1" }, new object[] { groupName ?? string.Empty });

            return WTDataProvider.GetFieldValue<int>(dt.Rows[0], "ID");

        }


        /// <summary>
        /// Builds the WHERE condition for one parent: null gives "GroupID IS NULL", because
        /// comparing with = NULL matches no row in SQL, and 7 gives "GroupID = 7".
        /// </summary>
        public static string ListQueryFilter(int? subtreeID)
        {
            if (!subtreeID.HasValue)
                return "GroupID IS NULL";
            return string.Format("GroupID = {0}", subtreeID);
        }
        #endregion

        #region IWTDataBound Members
        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new Group(wtdp, keyvalue);
        }

        #endregion

        #region IUpdatableFromCat Members

        public void FillDataFromCatalog(DataRow dr)
        {
            // Catalog rows have the same columns as database rows, so the normal fill is reused.
            FillDataFromSource(dr);
        }

        /// <summary>
        /// Overwrites the catalog columns but keeps ID and owner untouched; Pos is handled last
        /// because it may depend on the GroupID just set.
        /// </summary>
        public void ReplaceDataFromCatalog(DataRow dr)
        {
            Name1 = WTDataProvider.GetFieldValue<string>(dr, "Name1");
            Name2 = WTDataProvider.GetFieldValue<string>(dr, "Name2");
            Rem1 = WTDataProvider.GetFieldValue<string>(dr, "Rem1");
            Rem2 = WTDataProvider.GetFieldValue<string>(dr, "Rem2");
            GroupID = WTDataProvider.GetFieldValue<int?>(dr, "GroupID");
            Active = WTDataProvider.GetFieldValue<bool>(dr, "Active");
            Pic = WTDataProvider.GetFieldValue<byte[]>(dr, "Pic");
            UpperGroup = WTDataProvider.GetFieldValue<bool>(dr, "UpperGroup");
            // A catalog row without Pos keeps an existing non-zero position. A group with Pos 0 is
            // placed after the last sibling under its new parent, so a subtree whose maximum is 4
            // gives Pos 5.
            if (dr["Pos"] == DBNull.Value)
            {
                if (Pos != 0)
                    return;
                Pos = GetMaxPosForSubtree(WTDP, GroupID) + 1;
            }
            else
            {
                Pos = WTDataProvider.GetFieldValue<int>(dr, "Pos");
            }
        }

        #endregion
        public override string ToString()
        {
            return string.Format("{0}, Pos={1}", base.ToString(), Pos);
        }
        #region ITempSettingBound Members

        /// <summary>
        /// Returns a fixed key, so every Group instance binds to the same setting.
        /// </summary>
        public string SettingName()
        {
            return "ActiveGroupID";
        }

        #endregion
    }

    /// <summary>
    /// Group shape for lists: the shared columns plus Active, UpperGroup and the owner's
    /// description, filled from the AllGroups query.
    /// </summary>
    public class ListableGroup : GroupBase
    {

        #region Fields
        private string _OwnerDescription;

        public string OwnerDescription
        {
            get => _OwnerDescription;
            set => _OwnerDescription = value;
        }

        private bool _Active;

        private bool _UpperGroup;

        /// <summary>
        /// Указывает, активна ли группа.
        /// </summary>
        [DBFieldBool]
        public bool Active { get => _Active; set => _Active = value; }

        /// <summary>
        /// Указывает, верхняя ли группа.
        /// </summary>
        [DBFieldBool]
        public bool UpperGroup { get => _UpperGroup; set => _UpperGroup = value; }


        #endregion

        #region Constructors
        public ListableGroup() : base()
        {
        }

        public ListableGroup(WTDataProvider _wtdp = null, int id = 0) : base(_wtdp, id)
        {
        }
        #endregion

        #region Methods

        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            Active = WTDataProvider.GetFieldValue<bool>(dr, "Active");
            UpperGroup = WTDataProvider.GetFieldValue<bool>(dr, "UpperGroup");
            // OwnerDescription comes from the joined Owner column alias in the AllGroups query,
            // not from the Groups table.
            OwnerDescription = WTDataProvider.GetFieldValue<string>(dr, "OwnerDescription");
        }

        public override void FillDataFromGroup(Group group)
        {
            base.FillDataFromGroup(group);
            Active = group.Active;
            UpperGroup = group.UpperGroup;
            // Takes the description from the group's owner object rather than from a database
            // column.
            OwnerDescription = group.owner.Description;
        }

        #endregion
    }

    /// <summary>
    /// Находит все группы. Работает в паре с классом ListableGroup.
    /// </summary>
    public class AllGroups : WTDataBoundList<ListableGroup>
    {
        #region Constructors
        public AllGroups(WTDataProvider wtdp)
            : base(wtdp)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Возвращает SQL-запрос к источнику данных.
        /// </summary>
        protected override string GetQuery()
        {
            // The inner join drops groups whose OwnerNr matches no Owner row, and OName is taken
            // from the owner as well.
            return "SELECT Groups.ID, Groups.Nr As Nr, Groups.Name1, Groups.Name2, Owner.Description AS OwnerDescription, Groups.Rem1, Groups.Rem2, Groups.Active, Groups.UpperGroup, Groups.OwnerNr, Owner.OName AS OName FROM Owner INNER JOIN Groups ON Owner.Nr = Groups.OwnerNr ORDER BY Name1, Name2;";
        }

        /// <summary>
        /// Находит объект ListableGroup.
        /// </summary>
        /// <param name="id">Идентификатор для поиска.</param> 
        public ListableGroup GetItemByID(int id)
        {
            // Linear scan that returns the first match, or null when no item has that ID.
            foreach (ListableGroup item in this)
            {
                if (item.ID == id)
                {
                    return item;
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Представляет список групп верхнего уровня.
    /// </summary>
    public class UpperGroups : WTDataBoundList<Group>
    {
        #region Constructors
        public UpperGroups(WTDataProvider wtdp)
            : base(wtdp)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Возвращает SQL-запрос к источнику данных.
        /// </summary>
        protected override string GetQuery()
        {
            // Top-level groups in display order; OName is returned as an empty string column.
            return "SELECT Groups.*, '' AS OName FROM Groups WHERE GroupID IS NULL ORDER BY Pos;";
        }
        #endregion
    }

    /// <summary>
    /// Представляет список групп одного владельца. 
    /// </summary>
    public class OwnerGroups : WTDataBoundList<GroupBase>
    {
        #region Non-DBField Properties

        /// <summary>
        /// Owner number that GetQuery reads, so it must be set before Load for the filter to apply.
        /// </summary>
        private int _parentID;

        /// <summary>
        /// Идентификатор владельца.
        /// </summary>
        public int ParentId { get => _parentID; set => _parentID = value; }
        #endregion

        #region Constructors
        public OwnerGroups(WTDataProvider wtdp = null, int ownerNr = 0)
            : base(wtdp)
        {
            ParentId = ownerNr;
        }
        #endregion
        /// <summary>
        /// Получить запрос SQL для группы.
        /// </summary>
        /// <returns>Строка запроса SQL.</returns>
        protected override string GetQuery()
        {
            // Returns only this owner's groups that have UpperGroup set.
            return string.Format("SELECT ID, Nr, Name1, Name2, Rem1, Rem2, OwnerNr, '' AS OName FROM {0}  WHERE ((OwnerNr={1}) And (UpperGroup<>0)) ORDER BY Name1, Name2;", ItemTableName, ParentId);
        }

        /// <summary>
        /// Загружает список, отфильтрованный по идентификатору владельца.
        /// </summary>
        /// <param name="parentId">Идентификатор владельца, по которому фильтруется список.</param>
        /// <param name="excludeID">Идентификатор группы, которую нужно исключить из списка.</param>
        public void Load(int parentId, int excludeID = 0)
        {
            // ParentId is set before loading because GetQuery reads it.
            ParentId = parentId;
            Load();
            // Appends one extra item from GetItemInstance after the loaded rows.
            Add(GetItemInstance());
            // An excludeID of 0 skips the removal.
            if (excludeID != 0)
                RemoveAll(new Predicate<GroupBase>(g => g.ID == excludeID));
        }
    }

    /// <summary>
    /// Представляет страницу из 10 групп.
    /// </summary>
    public class PageOfGroups : WTDataBoundList<Group>
    {
        #region Non-DBField Properties

        private int? _groupId;
        /// <summary>
        /// Идентификатор группы.
        /// </summary>
        public int? GroupId { get => _groupId; set => _groupId = value; }

        /// <summary>
        /// Zero-based page number: page 0 covers Pos 1 to 10, and page 2 covers Pos 21 to 30.
        /// </summary>
        private int _Page;
        /// <summary>
        /// Представляет страницу.
        /// </summary>
        public virtual int Page { get => _Page; set => _Page = value; }

        #endregion
        #region Constructors
        /// <summary>
        /// Создание нового PageOfGroups
        /// </summary>
        /// <param name="wtdp">Поставщик данных.</param>
        /// <param name="groupID">Идентификатор родительской группы.</param>
        /// <param name="pageNr">Номер страницы.</param>
        public PageOfGroups(WTDataProvider wtdp, int? groupID, int pageNr)
            : base(wtdp)
        {
            Page = pageNr;
            GroupId = groupID;
        }
        #endregion

        /// <summary>
        /// Получить запрос SQL для группы
        /// </summary>
        /// <returns>Строка запроса SQL.</returns>
        protected override string GetQuery()
        {
            // Selects by Pos range rather than by row offset, so a page holds the groups whose Pos
            // falls in its block of ten. TOP 10 caps the page when positions repeat, and the sort
            // by name and ID keeps repeated positions in a fixed order.
            return string.Format("SELECT TOP 10 Groups.*, '' AS OName FROM {0} WHERE ((Pos BETWEEN {1} AND {2}) AND ({3})) ORDER BY Pos, Name1, Name2, ID;", ItemTableName, (Page * 10) + 1, (Page * 10) + 10, QueryFilter());
        }

        /// <summary>
        /// Virtual, so subclasses can change the parent filter; by default it limits the page to
        /// the children of GroupId, or to top-level groups when GroupId is null.
        /// </summary>
        public virtual string QueryFilter() => Group.ListQueryFilter(GroupId);

        /// <summary>
        /// Загрузить список по идентификатору группы
        /// </summary>
        /// <param name="groupId">Идентификатор группы для фильтрации.</param>
        public void Load(int groupId)
        {
            // Sets the parent before Load because GetQuery reads it; Page keeps its current value.
            GroupId = groupId;
            Load();
        }

        /// <summary>
        /// Возвращает группу с указанием позиции.
        /// </summary>
        /// <param name="pos">Позиция, по которой нужно искать группу.</param>
        /// <returns>Объект Group.</returns>
        public Group GetGroupByPos(int pos)
        {
            // Returns the first group at that position; GetAllGroupsByPos covers the case where
            // positions repeat.
            foreach (Group item in this)
            {
                if (item.Pos == pos)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает все группы с указанием позиции.
        /// </summary>
        /// <param name="pos">Позиция, по которой нужно искать группу.</param>
        /// <returns>Список всех групп по указанной позиции.</returns>
        public List<Group> GetAllGroupsByPos(int pos)
        {
            // Collects every group at the position in list order, and returns an empty list when
            // none match.
            List<Group> resultList = new List<Group>();

            foreach (Group item in this)
            {
                if (item.Pos == pos)
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Находит группы начиная с указанной позиции до указанного количества.
        /// </summary>
        /// <param name="startPos">Позиция начала.</param>
        /// <param name="endPos">Позиция окончания.</param>
        /// <param name="quantity">Предельное количество.</param>
        /// <returns>Список найденных групп.</returns>
        public List<Group> GetInterval(int startPos, int endPos, int quantity)
        {
            // Takes groups whose Pos lies between startPos and endPos inclusive, in list order,
            // and stops once quantity groups are found.
            List<Group> resultList = new List<Group>(quantity);

            int count = 0;

            foreach (Group item in this)
            {
                if (item.Pos <= endPos &&
                    item.Pos >= startPos)
                {
                    resultList.Add(item);
                    count++;

                    if (count == quantity)
                        break;
                }
            }

            return resultList;
        }
    }
}
