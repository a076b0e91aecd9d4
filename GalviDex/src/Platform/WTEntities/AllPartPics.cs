/*
 * Holds every part picture joined with its owner and sorted by Name1 then Name2, and looks items
 * up by ID.
 */
using System.Data.SqlClient;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
	public class AllPartPics : WTDataBoundList<PartPicBase>
	{
		public AllPartPics(WTDataProvider wtdp)
			: base(wtdp)
		{
			//Constructor
		}

		protected override string GetQuery()
		{
			return @"SELECT PartPics.ID, PartPics.Name1, PartPics.Name2, PartPics.Nr As Nr, Owner.Nr AS OwnerNr, Owner.OName AS OName FROM Owner INNER JOIN PartPics ON Owner.Nr = PartPics.OwnerNr ORDER BY Name1, Name2;";
		}

		/// <summary>
		/// Linear scan over the loaded items; returns the first match, or null when no loaded item
		/// has that ID.
		/// </summary>
		public PartPicBase GetItemByID(int id)
		{
			foreach (PartPicBase pp in this)
			{
				if (pp.ID == id)
				{
					return pp;
				}
			}
			return null;
		}

	} //Ende class
}
