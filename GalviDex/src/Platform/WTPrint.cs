using System;
using System.Windows.Forms;
using System.Collections.Generic;

using GalviDex.Platform.WTEntities;
using Base = GalviDex.Base;

namespace GalviDex.Platform
{
    public class WTPrint
    {
        private static WTPrint instance;
        private Base.WTDataProvider WTDP { get; set; }

        private WTPrint(Base.WTDataProvider wtdp)
        {
            WTDP = wtdp;
        }

        /// <summary>
        /// Get the only WTPrint instance.
        /// </summary>
        /// <param name="wtdp">
        /// Data provider the instance works with. 
        /// A new instance is created whenever a different provider is passed.
        /// </param>
        public static WTPrint GetInstance(Base.WTDataProvider wtdp)
        {
            if (instance == null
                || instance.WTDP != wtdp)
            {
                instance = new WTPrint(wtdp);
            }
            return instance;
        }

        /// <summary>
        /// Use jobNrs to set id-List in DB, for further printing. 
        /// val could be a key value or a collection of keys.
        /// </summary>
        private void SetParameter(object val)
        {
            if (WTDP == null)
                throw new WTPrintException(
                    "Error! WTPrint has not been initialized properly.");

            try
            {
                new WTDIDListEntry(null, 0).DBDeleteAll();
                if (val is System.Collections.IEnumerable)
                {
                    // if val is collection, set all rows in it as idlist
                    foreach (object o in (System.Collections.IEnumerable)val)
                        WTDIDListEntry.GetFrom(o).DBInsert();
                }
                else // if val is a key value, set it as id-list
                    WTDIDListEntry.GetFrom(val).DBInsert();
            }
            catch (InvalidCastException e)
            {
                throw new WTPrintException(
                    "WTPrint.SetParameter: Provided value cannot be casted to long, see inner exception for details", e);
            }
            catch (InvalidOperationException e)
            {
                throw new WTPrintException(
                    "WTPrint.SetParameter: Operation with IDList table failed, see inner exception for details", e);
            }
        }

        /// <summary>
        /// Special predicate method matching any DataGridViewRow, this is the default predicate.
        /// </summary>
        public static bool AllDGVRows(DataGridViewRow dr)
        {
            return true;
        }
        /// <summary>
        /// Special predicate method matching any visible DataGridViewRow.
        /// </summary>
        public static bool VisibleDGVRows(DataGridViewRow dr)
        {
            return dr.Visible;
        }

        /// <summary>
        /// Fill IDList in db with primary keys of DataRowView 
        /// in WTDataBoundDataGridViewBase
        /// </summary>
        /// <param name="dgv">Grid from which to read primary key values</param>
        /// <param name="rowSelectionCriteria">
        /// Formula that defines whether to add row or not
        /// </param>
        /// <param name="loadIntoDB"></param>
        /// <returns></returns>
        public static List<object> FillIdList(Base.WTDataProvider wtdp,
            Base.UI.Controls.WTDataBoundDataGridViewBase dgv,
            Func<DataGridViewRow, bool> rowSelectionCriteria = null,
            bool loadIntoDB = true)
        {
            if(rowSelectionCriteria == null) rowSelectionCriteria = AllDGVRows;
            object k;

            WTDIDListEntry idEntry = new WTDIDListEntry(wtdp);
            if (loadIntoDB) idEntry.DBDeleteAll();

            var idList = new List<object>(dgv.Counter);

            foreach (DataGridViewRow row in dgv.Rows){
                if(rowSelectionCriteria(row))
                {
                    k = (row.DataBoundItem as System.Data.DataRowView)[dgv.ValueMember];
                    idList.Add(k);

                    if (loadIntoDB)
                    {
                        idEntry.ID = Convert.ToInt32(k);
                        idEntry.DBInsert();
                    }
                }
            }

            return idList;
        }

        
        public void LaunchWTReporting(string reportTreeLocation)
        {
            LaunchWTReporting(reportTreeLocation, Base.WTLanguage.GetInstance("OBRETIX").culture);
        }

        /// <summary>
        /// execute the OBRETIX-Reporting application with idList enabled
        /// and specified context folder.
        /// </summary>
        /// <param name="reportTreeLocation">
        /// Folder in OBRETIX-Reporting tree containing reports to be printed.
        /// For example: "Xml-Print\ST"
        /// </param>
        public void LaunchWTReporting(string reportTreeLocation, string culture)
        {
            if (WTDP == null)
                throw new WTPrintException(
                    "Error! WTPrint has not been initialized properly.");

            try
            {
                new Base.WTReportingAppLauncher().LaunchWTApp(" /id:IDList /location:root\\" + reportTreeLocation,
                                             "Admin", culture);
            }
            catch (Exception e)
            {
                throw new WTPrintException(
                     "WTPrint error occurs when launching OBRETIX-Reporting app, see inner exception for details", e);
            }
        }

        /// <summary>
        /// Print token of dormula to run
        /// </summary>
        /// <param name="wtdp"></param>
        /// <param name="keyValueOrList"></param>
        /// <param name="reportTreeLocation"></param>
        public static void Print(Base.WTDataProvider wtdp, 
                                object keyValueOrList, 
                                string reportTreeLocation)
        {
            WTPrint printer = WTPrint.GetInstance(wtdp);
            printer.SetParameter(keyValueOrList);
            printer.LaunchWTReporting(reportTreeLocation);
        }
    }

    public class WTPrintException : Exception
    {
        public WTPrintException()
            : base("WTPrint operation failed.")
        {
        }

        public WTPrintException(string message)
            : base(message)
        {
        }

        public WTPrintException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
