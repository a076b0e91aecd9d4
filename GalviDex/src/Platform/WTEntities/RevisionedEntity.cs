/*
 * Base for entities with a revision history in their own table. Subclasses name the table and the
 * key column, and the key value comes from GetKeyValue unless overridden. The latest state and
 * highest revision number are read with direct SQL, and state names come from RCStates through a
 * static cache shared by all subclasses.
 */
using System;
using System.Collections.Generic;

using GalviDex.Base;
using System.Data.Common;
using GalviDex.Data;

namespace GalviDex.Platform.WTEntities
{
	public abstract class RevisionedEntity : WTEntity
	{
		public abstract string RevisionEntityName { get; }
		public abstract string RevisionEntityDescription { get; }

		public abstract RevisionBase GetRevisionInstance(WTDataProvider wtdp, int nr);
		public abstract string RevisionsTableName { get; }
		public abstract string RevisionEntityFieldName { get; }

		public abstract bool HasCascaded();
		public abstract DbCommand GetCascadedCommand();

		protected RevisionedEntity() : base(null) { }
		protected RevisionedEntity(WTDataProvider _wtdp = null, long _activeNr = 0) : base(_wtdp, _activeNr) { }

		public virtual object RevisionEntityFieldValue
		{
			get { return GetKeyValue(); }
		}
		public string DisplayedName
		{
			get { return RevisionEntityName; }
		}

		/// <summary>
		/// Filled once from RCStates on first use and then kept for the rest of the process.
		/// </summary>
		private static Dictionary<int, String> _rcStateNamesFromRCStatesTable;

		/// <summary>
		/// Reads ChangeToState of the highest revision; a null scalar falls back to Edit.
		/// </summary>
		public RevisionStates GetLastRevisionState()
		{
			string query = string.Format("SELECT TOP 1 ChangeToState AS State FROM {0} WHERE {1}={2} ORDER BY Revision DESC;", RevisionsTableName, RevisionEntityFieldName, RevisionEntityFieldValue);
			return (RevisionStates)Convert.ToInt32(WTDP.ExecuteScalar(query) ?? RevisionStates.Edit);
		}

		protected string GetRevisionStateName(RevisionStates RevisionState)
		{
			string value;

			if (_rcStateNamesFromRCStatesTable == null)
			{
				_rcStateNamesFromRCStatesTable = new Dictionary<int, String>();
				// A duplicate ID in RCStates would make Dictionary.Add throw.
				using (WTDataSet wtds = (this).WTDP.OpenDataset("SELECT ID, Name FROM RCStates ORDER BY RCStates.ID"))
				{
					foreach (System.Data.DataRow dr in wtds.GetRows())
					{
						_rcStateNamesFromRCStatesTable.Add(Convert.ToInt16(dr["ID"]), dr["Name"].ToString());
					}
				}
			}
			// A state with no RCStates row yields an empty string.
			if (_rcStateNamesFromRCStatesTable.TryGetValue((int)RevisionState, out value))
			{
				return value;
			}
			else
			{
				return string.Empty;
			}
		}
		public string GetLastRevisionStateName()
		{
			return GetRevisionStateName(GetLastRevisionState());

		}
		/// <summary>
		/// Returns the first letter of the state name in upper case, so a name "abc" gives "A"; an
		/// empty name gives an empty string.
		/// </summary>
		public string GetLastRevisionStateAbbreviation()
		{
			string strName = GetRevisionStateName(GetLastRevisionState());
			if (!string.IsNullOrEmpty(strName))
			{
				return strName.Substring(0, 1).ToUpperInvariant();
			}
			else
			{
				return string.Empty;
			}

		}
		/// <summary>
		/// Each read of RCStateName or RCState runs a database query.
		/// </summary>
		public string RCStateName
		{
			get { return GetLastRevisionStateName(); }
		}
		public RevisionStates RCState
		{
			get { return GetLastRevisionState(); }
		}

		private string MaxRevisionQuery
		{
			get
			{
				return string.Format("SELECT Max(Revision) AS MaxRevision FROM {1} WHERE {0}={2} GROUP BY {0};", RevisionEntityFieldName, RevisionsTableName, RevisionEntityFieldValue);
			}
		}

		/// <summary>
		/// A null scalar result, for example when the entity has no revision rows, counts as
		/// revision 1.
		/// </summary>
		public int GetMaxRevision()
		{
			return Convert.ToInt32(WTDP.ExecuteScalar(MaxRevisionQuery) ?? 1);
		}
	}

}
