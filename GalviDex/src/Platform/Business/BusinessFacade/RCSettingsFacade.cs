/*
 * Copies revision-control tracking settings, read through a RevisionControlSettings built on WTDP,
 * into an UpdateRCSettingsModel, and writes a model's choices back to such an object. GetModel
 * fills the three track flags and the mode flags, then passes the model through Refresh, which
 * returns it unchanged. Both generic entry points accept only UpdateRCSettingsModel and throw
 * NotImplementedException for any other type.
 */
using System;
using GalviDex.Business.CoreServices;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class RCSettingsFacade : BaseBusinessFacade, IRCSettingsService
    {
        #region //Constructors

        public RCSettingsFacade()
        {
        }
        #endregion

        #region //GetModel

        /// <summary>
        /// The check is for the exact type, so a subclass of UpdateRCSettingsModel also throws.
        /// </summary>
        public T GetModel<T>(params object[] list) where T : BaseModel
        {      
            if (typeof(T) == typeof(UpdateRCSettingsModel))
            {
                return (T)(object)GetUpdateRCSettingsModel();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private BaseModel GetUpdateRCSettingsModel()
        {
            UpdateRCSettingsModel model = new UpdateRCSettingsModel();
            RevisionControlSettings rcSettings = new RevisionControlSettings(WTDP);

            model.CheckParts = rcSettings.TrackParts;
            model.CheckTools = rcSettings.TrackTools;
            model.CheckToollists = rcSettings.TrackToolLists;

            // Each flag tests one mode, so at most one is true, and any other mode leaves both
            // false.
            model.IsModeFDA = rcSettings.TrackMode == TrackModes.FDA;
            model.IsModeISO = rcSettings.TrackMode == TrackModes.ISO;

            return Refresh(model);
        }

        #endregion

        #region //Refresh

        public T Refresh<T>(T model) where T : BaseModel
        {
            if (typeof(T) == typeof(UpdateRCSettingsModel))
            {
                // T cannot be cast directly to the concrete model, so the cast goes through
                // object.
                return (T)(object)Refresh((UpdateRCSettingsModel)(object)model);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public BaseModel Refresh(UpdateRCSettingsModel model)
        {
            // No fields are recomputed.
            return model;

        }
        #endregion

        #region //ApplyChanges

        public void UpdateRCSettings(UpdateRCSettingsModel model)
        {
            RevisionControlSettings rcSettings = new RevisionControlSettings(WTDP) {TrackTools = model.CheckTools , TrackParts = model.CheckParts , TrackToolLists = model.CheckToollists};
            // FDA is tested first and wins if both flags are set; with neither set, TrackMode is
            // not assigned.
            if (model.IsModeFDA)
            {
                rcSettings.TrackMode = TrackModes.FDA;
            }
            else if (model.IsModeISO)
            {
                rcSettings.TrackMode = TrackModes.ISO;
            }
        }
        #endregion

    }
}
