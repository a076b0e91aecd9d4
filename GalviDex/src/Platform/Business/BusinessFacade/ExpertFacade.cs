/*
 * Builds the model behind the expert select form and starts an expert program. GetModel passes
 * requests for an ExpertSelectModel to GetExpertSelectModel. That method turns each row of the
 * expert select query into a tile pointing at the expert's .exe and, when one exists, its .png
 * picture, then pads the list with blank tiles. FindFile and Run later take one of those tiles:
 * FindFile checks that its program exists, and Run starts it for the entity the model was built
 * for.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;

namespace GalviDex.Platform.Business.BusinessFacade
{
    /// <summary>
    /// The tool suppliers' experts: one per owner marked as Expert, installed as
    /// Experts\&lt;owner name&gt;.exe (with an optional .png tile) in the program folder.
    /// </summary>
    public class ExpertFacade : BaseBusinessFacade, IExpertService
    {
        /// <summary>The expert select form shows nine tiles.</summary>
        private const int TileCount = 9;

        /// <summary>
        /// Resolved anew from the application root on every read.
        /// </summary>
        public static string ExpertsDirectory => Path.Combine(WTIO.WTApplicationRootDirectory, "Experts");

        /// <inheritdoc />
        public T GetModel<T>(params object[] list) where T : BaseModel
        {
            // Only ExpertSelectModel is supported; list[0] must be the entity name as a string,
            // and any other model type throws.
            if (typeof(T) == typeof(ExpertSelectModel))
            {
                return (T)(object)GetExpertSelectModel((string)list[0]);
            }
            throw new NotImplementedException();
        }

        private ExpertSelectModel GetExpertSelectModel(string entityName)
        {
            var model = new ExpertSelectModel(entityName);
            using (DataTable dt = WTDP.OpenDataTable(WTGenericQueryProvider.GetInstance(WTDP).S_ExpertSelectForm()))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string name = WTDataProvider.GetFieldValue<string>(dr, "OName");
                    string tile = Path.Combine(ExpertsDirectory, name + ".png");
                    model.ExpertItems.Add(new ExpertItemModel(WTDataProvider.GetFieldValue<int>(dr, "Nr"), entityName)
                    {
                        FullFilePath = Path.Combine(ExpertsDirectory, name + ".exe"),
                        Bitmap = File.Exists(tile) ? new Bitmap(tile) : null,
                        IsVisible = true
                    });
                }
            }
            // Pads the list to nine tiles with blank items (number 0, no file). With more than
            // nine rows nothing is removed, so the list can exceed nine.
            while (model.ExpertItems.Count < TileCount)
                model.ExpertItems.Add(new ExpertItemModel(0, entityName));
            model.IsVisible = true;
            return model;
        }

        /// <inheritdoc />
        public T Refresh<T>(T model) where T : BaseModel => model;

        /// <inheritdoc />
        public bool FindFile(ExpertItemModel e) => !string.IsNullOrEmpty(e.FullFilePath) && File.Exists(e.FullFilePath);

        /// <inheritdoc />
        public void Run(ExpertItemModel e)
        {
            // The entity name is passed to the program as an /entity: argument, together with the
            // current user id and culture.
            new WTExpertAppLauncher(e.FullFilePath).LaunchWTApp($" /entity:{e.ToolOrPartEntityName}", WTApplication.UserId, WTApplication.culture);
        }
    }
}
