/*
 * Generic lists that load entities whose keys appear in the WTDIDList table for the current
 * session GUID. The base list joins the entity table straight onto WTDIDList by key, while the
 * tool-list variant joins through the ToolListTool table and orders by list id and position.
 */
using System;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// this class requires the WTID classes to be present
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class WTDIDListOfItems<T> : WTDataBoundList<T> where T : WTEntity, new()
    {
        public WTDIDListOfItems(WTDataProvider wtdp) : base(wtdp)
        {

        }
        protected override string GetQuery()
        {
            // A throwaway item instance supplies the table name, key name and mapped field list
            // for the query.
            WTEntity temp = (WTEntity)GetItemInstance();
            // Single quotes in the session GUID are doubled before being embedded; a null GUID
            // formats as nothing, so the filter becomes an empty quoted string.
            return string.Format("SELECT {0}.{1}, {2} FROM {0} INNER JOIN WTDIDList ON {0}.{1} = WTDIDList.ID " +
                "WHERE WTDIDList.WTGUID = '{3}' ORDER BY WTDIDList.ID",
                temp.TableName,
                 temp.KeyName,
                 temp.DBMeta.GetFieldsAsString("", false, true, false),
                 TempSettings.GetInstance().WTGUID?.Replace("'", "''"));
        }

    }
    public class WTDIDListOfTWDInToolList<T> : WTDIDListOfItems<T> where T : WTEntity, new()
    {
        public WTDIDListOfTWDInToolList(WTDataProvider wtdp) : base(wtdp)
        {

        }
        protected override string GetQuery()
        {
            WTEntity temp = (WTEntity)GetItemInstance();
            // Entity key matches ToolNr and ToolListNr matches WTDIDList.ID; Replace removes every
            // occurrence of " Nr," from the finished query text, not only from the field list.
            return string.Format("SELECT {2} FROM ({0} INNER JOIN {4} ON {0}.{1} = {4}.ToolNr) INNER JOIN WTDIDList " +
                "ON WTDIDList.ID = {4}.ToolListNr WHERE WTDIDList.WTGUID = '{3}' ORDER BY WTDIDList.ID, {4}.Pos;",
                temp.TableName,
                 temp.KeyName,
                 temp.DBMeta.GetFieldsAsString("", false, false, false,true),
                 TempSettings.GetInstance().WTGUID?.Replace("'", "''"),
                 WTDataBound.GetDBMeta(typeof(ToolListTool), null).TableName).Replace(" Nr,","");

        }
    }
}
