/*
 * Supplies the columns every revision row shares: revision number, change date, users, signature,
 * reason, state transition and tracking mode. States and mode are persisted as ints under the
 * column names ChangeFromState, ChangeToState and Mode, and enum-typed properties cast to and from
 * those ints. Subclasses fill their entity links through FillValuesFromEntity. Inserts are
 * announced to WTEntityChangeObserver.
 */
using System;
using System.Data.Common;
using System.Data;

using GalviDex.Base;
using GalviDex.Data;

namespace GalviDex.Platform.WTEntities
{
	public class RevisionBase : WTEntity
	{

		/// <summary>
		/// ID is an alias for the inherited Nr, so setting either changes both.
		/// </summary>
		public long ID
		{
			get { return Nr; }
			set { Nr = value; }
		}

		[DBFieldInt]
		public int Revision { get; set; }
		[DBFieldDateTime]
		public DateTime ChangeDate { get; set; }
		[DBFieldString]
		public string LanriNorUser { get; set; }
		[DBFieldString]
		public string WindowsUser { get; set; }
		[DBFieldString]
		public string Signed { get; set; }
		[DBFieldString]
		public string ChangeReason { get; set; }

		public int _IntChangeFromState;
		/// <summary>
		/// A new row defaults to the Edit state; ChangeFromState below is the typed view of this
		/// value.
		/// </summary>
		[DBFieldInt(DBFieldName = "ChangeFromState", DefaultValue = (int)RevisionStates.Edit)]
		public int IntChangeFromState
		{
			get { return this._IntChangeFromState; }
			set { this._IntChangeFromState = value; }
		}
		public RevisionStates ChangeFromState
		{
			get { return (RevisionStates)IntChangeFromState; }
			set { IntChangeFromState = (int)value; }
		}

		public int _IntChangeToState;
		[DBFieldInt(DBFieldName = "ChangeToState", DefaultValue = (int)RevisionStates.Edit)]
		public int IntChangeToState
		{
			get { return this._IntChangeToState; }
			set { this._IntChangeToState = value; }
		}
		public RevisionStates ChangeToState
		{
			get { return (RevisionStates)IntChangeToState; }
			set { IntChangeToState = (int)value; }
		}

		private int _IntMode;
		/// <summary>
		/// Tracking mode defaults to Manual when not set.
		/// </summary>
		[DBFieldInt(DBFieldName = "Mode", DefaultValue = (int)TrackModes.Manual)]
		public int IntMode
		{
			get { return this._IntMode; }
			set { this._IntMode = value; }
		}
		public TrackModes Mode
		{
			get { return (TrackModes)IntMode; }
			set { IntMode = (int)value; }
		}

		protected RevisionBase() : base(null, 0) { }
		protected RevisionBase(WTDataProvider wtdp = null, int nr = 0) : base(wtdp, nr) { }

		public virtual void FillValuesFromEntity(WTDataBound entity)
		{
			//Nothing happens here, gets overridden for the derived types
		}

		/// <summary>
		/// The observer is notified after every insert, whatever count the base returns, and the
		/// change is always reported as Modified.
		/// </summary>
		public override int DBInsert()
		{
			int i = base.DBInsert();
			WTEntityChangeObserver.GetInstance().NotifyRevisionUpdate(this, NrAsInt, UpdateMode.ById, EntityState.Modified);
			return i;
		}
	}
}
