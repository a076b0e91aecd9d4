/*
 * Chooses the catalog implementation for the main data provider. An OleDb provider gets the base
 * Catalog and any other provider the MSSQL-target catalog, each with its own pair of progress
 * indicators.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Components;
using GalviDex.Platform.Common.Services;

namespace GalviDex.Platform.Catalog
{
	public static class CatalogFactory
	{
		public static Catalog GetCatalog(WTDataProvider mainDataProvider, int _selectedOwnerNr = 0, bool batchMode = false)
		{
             if (mainDataProvider is WTOleDbDataProvider)
			{
                return new Catalog(mainDataProvider,
                                 new ProgressFormIndicator(null, false),
                                 new DummyProgressIndicator(),
                                 _selectedOwnerNr, batchMode);
			}
			// The second indicator comes from the same detailed form, so both progress levels show
			// in one window; the OleDb path gets a dummy second indicator instead.
			DetailedProgressFormIndicator progress = new DetailedProgressFormIndicator(null, false);
            return new CatalogMSSQLTarget(mainDataProvider,
			                             progress,
			                             progress.GetSecondProgressIndicator(),
			                             _selectedOwnerNr, batchMode);
		}
	}
}
