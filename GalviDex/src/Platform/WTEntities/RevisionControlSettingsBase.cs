/*
 * Wraps the AppSettings singleton to expose the revision tracking mode and the checks derived from
 * it.
 */
using GalviDex.Base;
using GalviDex.Data;

namespace GalviDex.Platform.WTEntities
{
	public class RevisionControlSettingsBase 
	{
		protected AppSettings AppSettings;

		public RevisionControlSettingsBase(WTDataProvider wtdp)
		{
			this.AppSettings = AppSettings.GetInstance();
		}

		public TrackModes TrackMode
		{
			get
			{
				TrackModes _TrackMode = (TrackModes)this.AppSettings.TrackMode;
				// ClosedWorld is reported as ISO on read, while the setter stores values
				// unchanged. Writing ClosedWorld and reading back therefore gives ISO.
				_TrackMode = _TrackMode == TrackModes.ClosedWorld ? TrackModes.ISO : _TrackMode;
				return _TrackMode;
			}
			set
			{
				this.AppSettings.TrackMode = (int)value;
			}
		}

		/// <summary>
		/// True only in FDA mode.
		/// </summary>
		public virtual bool IsWindowsAuthorizationRequired()
		{
			return TrackMode == TrackModes.FDA;
		}

		public virtual bool IsEvaluationMethod()
		{
			return false;
		}

		/// <summary>
		/// Returns the passed instance unchanged.
		/// </summary>
		public static RevisionControlSettingsBase LoadRCSettings(RevisionControlSettingsBase rcsb)
		{
			return rcsb;
		}
	}
}
