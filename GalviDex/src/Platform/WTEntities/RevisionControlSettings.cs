/*
 * Exposes the revision-control switches, which parts, tools and tool lists are tracked and the
 * tracking method, as properties that read and write the shared AppSettings instance.
 */
using System.Data.Common;

using GalviDex.Base;
using GalviDex.Data;

namespace GalviDex.Platform.WTEntities
{
	public class RevisionControlSettings : RevisionControlSettingsBase
	{

		public RevisionControlSettings(WTDataProvider wtdp)
			: base(wtdp)
		{
		}

		public bool TrackParts
		{
			get
			{
				return this.AppSettings.TrackParts;
			}
			set
			{
				this.AppSettings.TrackParts = value;
			}
		}

		public bool TrackTools
		{
			get
			{
				return this.AppSettings.TrackTools;
			}
			set
			{
				this.AppSettings.TrackTools = value;
			}
		}

		public bool TrackToolLists
		{
			get
			{
				return this.AppSettings.TrackToolLists;
			}
			set
			{
				this.AppSettings.TrackToolLists = value;
			}
		}

		/// <summary>
		/// The method is stored as an int in AppSettings and cast to TrackMethods on each read.
		/// </summary>
		public TrackMethods TrackMethod
		{
			get
			{
				return (TrackMethods)this.AppSettings.TrackMethod;
			}
			set
			{
				this.AppSettings.TrackMethod = (int)value;
			}
		}
	}
}
