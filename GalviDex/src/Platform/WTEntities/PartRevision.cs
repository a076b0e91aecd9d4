/*
 * Defines the revision record types for parts, tools, tool lists, NC folders and NC object files,
 * each mapped to its own RC table. FillValuesFromEntity casts the given entity to the matching
 * type and copies the keys that link the revision row to it. Passing an entity of another type
 * throws InvalidCastException.
 */
using System.Data.Common;

using GalviDex.Base;
using GalviDex.Data;

namespace GalviDex.Platform.WTEntities
{
	[DBTable("RCParts", "ID", KeyName = "ID")]
	public class PartRevision : RevisionBase
	{
		[DBFieldInt]
		public int PartID { get; set; }

		[DBFieldString]
		public string PartsUID { get; set; }
		[DBFieldString]
		public string PartsMID { get; set; }

		public PartRevision() { }

		public PartRevision(WTDataProvider wtdp = null, int nr = 0)
			: base(wtdp, nr)
		{
		}

		/// <summary>
		/// Stores the part's ID together with its MID and UID.
		/// </summary>
		public override void FillValuesFromEntity(WTDataBound entity)
		{
			PartID = ((Part)(entity)).ID;
			PartsMID = ((Part)(entity)).MID;
			PartsUID = ((Part)(entity)).UID;
		}
	}

	[DBTable("RCTools", "ID", KeyName = "ID")]
	public class ToolRevision : RevisionBase
	{
		[DBFieldInt]
		public int ToolsNr { get; set; }
		public ToolRevision() { }

		public ToolRevision(WTDataProvider wtdp = null, int nr = 0)
			: base(wtdp, nr)
		{
		}

		/// <summary>
		/// The tool's Nr is converted to int before being stored as ToolsNr.
		/// </summary>
		public override void FillValuesFromEntity(WTDataBound entity)
		{
			ToolsNr = (int)((Tool)(entity)).Nr;
		}
	}

	[DBTable("RCToolLists", "ID", KeyName = "ID")]
	public class ToolListRevision : RevisionBase
	{
		[DBFieldInt]
		public int ToolListsNr { get; set; }

		public ToolListRevision() { }
		public ToolListRevision(WTDataProvider wtdp = null, int nr = 0)
			: base(wtdp, nr)
		{
		}

		public override void FillValuesFromEntity(WTDataBound entity)
		{
			ToolListsNr = (int)((ToolListBase)(entity)).Nr;
		}

	}

	[DBTable("RCNCFolders", "ID", KeyName = "ID")]
	public class NCFolderRevision : RevisionBase
	{
		[DBFieldInt]
		public int NCFoldersNr { get; set; }
		public NCFolderRevision() { }

		public NCFolderRevision(WTDataProvider wtdp = null, int nr = 0)
			: base(wtdp, nr)
		{
		}

		public override void FillValuesFromEntity(WTDataBound entity)
		{
			NCFoldersNr = (int)((NCFolder)(entity)).Nr;
		}

	}

	[DBTable("RCNCObjectsFiles", "ID", KeyName = "ID")]
	public class NCObjectFileRevision : RevisionBase
	{
		[DBFieldInt]
		public int NCObjectsFilesNr { get; set; }
		public NCObjectFileRevision() { }

		public NCObjectFileRevision(WTDataProvider wtdp = null, int nr = 0)
			: base(wtdp, nr)
		{
		}

		public override void FillValuesFromEntity(WTDataBound entity)
		{
			NCObjectsFilesNr = (int)((NCObjectFile)(entity)).Nr;
		}
	}
}
