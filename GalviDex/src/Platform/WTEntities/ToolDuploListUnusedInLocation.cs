/*
 * Lists the tool duplos lying in sections directly below the location ParentId, excluding locked
 * duplos and duplos linked to any job whose status is below 70. The subquery keeps a duplo ID when
 * the lowest status among its jobs is under 70, and the IS NULL test removes those duplos. Results
 * come oldest MDate first.
 */
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  public class ToolDuploListUnusedInLocation : ForeignEntitiesList<ToolDuplo>
  {
    public ToolDuploListUnusedInLocation(int locationId) : base(null, locationId)
    {
    }

    protected override string GetQuery()
    {
      return "SELECT ToolDuplos.Id AS ID, " + ItemDBMeta.GetFieldsAsString("", false, true, false, true) + " " +
             "FROM ((ToolDuplos INNER JOIN Locations AS Sections ON ToolDuplos.CurLoc = Sections.LocationId) " +
                   "INNER JOIN Locations AS MLocation ON Sections.UpLocationId = MLocation.LocationId) " +
                   "LEFT JOIN (SELECT JobDuplos.DuploId FROM JobDuplos INNER JOIN Jobs ON JobDuplos.JobId = Jobs.Id Group by DuploId " +
                     "Having Min(Jobs.Status) <70 ) AS JobD ON ToolDuplos.Id = JobD.DuploId " +
                   $"WHERE (JobD.DuploId Is Null) AND ToolDuplos.Locked=0 AND MLocation.LocationId={ParentId} " +
                   "ORDER BY ToolDuplos.MDate;";
    }
  }
}
