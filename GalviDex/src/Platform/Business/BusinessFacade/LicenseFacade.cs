/*
 * Drives the license dialogs. A generic entry point dispatches on the model type to build or
 * refresh either the license list model or the add-license model, and the add and paste operations
 * register codes through Licenses.AddLicense and report results in message boxes. The add model
 * counts rejected codes, and once that count exceeds MaxILic, LicenseAdd refuses further input and
 * Refresh shows an error asking for a restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Forms.WinForms;
using GalviDex.Models;
using GalviDex.Models.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class LicenseFacade : BaseBusinessFacade, ILicenseService
    {
        /// <summary>
        /// Only LicenseControlModel and LicenseAddModel are supported; list is ignored and any
        /// other T throws NotImplementedException.
        /// </summary>
        public T GetModel<T>(params object[] list) where T : BaseModel
        {
            if (typeof(T) == typeof(LicenseControlModel))
                return (T)GetLicenseControlModel();
            if (typeof(T) == typeof(LicenseAddModel))
                return (T)GetLicenseAddModel();
            throw new NotImplementedException();
        }

        public T Refresh<T>(T model) where T : BaseModel
        {
            // The cast goes through object because a generic T cannot be cast straight to a
            // concrete model type.
            if (typeof(T) == typeof(LicenseControlModel))
                return (T)Refresh((LicenseControlModel)(object)model);
            if (typeof(T) == typeof(LicenseAddModel))
                return (T)Refresh((LicenseAddModel)(object)model);
            throw new NotImplementedException();
        }

        private BaseModel GetLicenseControlModel()
        {
            var model = new LicenseControlModel();
            return Refresh(model);
        }

        private BaseModel GetLicenseAddModel()
        {
            var model = new LicenseAddModel();
            model.TxtCode = string.Empty;

            return Refresh(model);
        }

        public BaseModel Refresh(LicenseControlModel model)
        {
            // Reloads module licenses before reading the flags, so newly added licenses update the
            // hardware-protected license mode and both lists.
            ModuleLicense.Refresh();
            if (LanriNorApp.ModuleLicenseWT || LanriNorApp.ModuleLicenseNC) //update LanriNor LicMode with every new license added
            {
                WTLicense.SetHWProtSWLic(LanriNorApp.ModuleLicenseWT, LanriNorApp.ModuleLicenseNC);
            }
            model.Licenses = ModuleLicense.GetYetRegisteredList();
            model.AvLicenses = ModuleLicense.GetNonRegisteredList();

            return model;
        }

        public BaseModel Refresh(LicenseAddModel model)
        {
            // Only shows the error; the model is returned unchanged.
            if (model.IllegalLicenseCount > model.MaxILic)
            {
                WTForms.ShowErrorMessageBox(
                    WTApplication.WTLang.GetMsgSafe(311, "You tried to enter too many wrong license codes. LanriNor must be restarted."),
                    null);
            }
            return model;
        }

        public LicenseControlModel LicenseControl(LicenseControlModel model)
        {
            return model;
        }

        //This represents the logic behind LicenseAdd window
        public LicenseAddModel LicenseAdd(LicenseAddModel model)
        {
            // Checked first, so after too many wrong codes no code is processed, even a valid one.
            if (model.IllegalLicenseCount > model.MaxILic)
            {
                model.IsSuccessful = false;
                return model;
            }

            var txtCode = model.TxtCode;

            // An empty code returns the model with IsSuccessful untouched.
            if (!string.IsNullOrEmpty(txtCode))
            {
                // A code counts as valid when a module name can be derived from it; that name is
                // then shown in the confirmation and the input is cleared.
                string moduleName = ModuleLicense.GetModuleName(txtCode);

                if (!string.IsNullOrEmpty(moduleName))
                {
                    Licenses.AddLicense(txtCode, ModuleLicense.GetCancelledCodes(txtCode)); //Create real database entry                    

                    ShowLicensesAddedBox(moduleName);

                    model.TxtCode = string.Empty;
                    model.IsSuccessful = true;
                }
                else
                {
                    ShowIllegalLicMessage();
                    // Each rejected code raises the count that is compared against MaxILic.
                    model.IllegalLicenseCount++;

                    model.IsSuccessful = false; 
                }
            }
            return model;
        }
        public LicenseAddModel LicensePaste(LicenseAddModel model)
        {
            try
            {
                // Every clipboard license is added before one combined confirmation listing the
                // values joined by newlines. A WTIllegalLicenseException shows the info message
                // and reports failure without changing IllegalLicenseCount.
                Dictionary<string, string> parsedCodes = ModuleLicense.GetClipboardLicenses(false);

                foreach (var lic in parsedCodes)
                    Licenses.AddLicense(lic.Key, ModuleLicense.GetCancelledCodes(lic.Key));  //Create real database entry                                 

                ShowLicensesAddedBox(string.Join(System.Environment.NewLine, parsedCodes.Values.ToArray()));

                model.IsSuccessful = true;
                return model;
            }
            catch (WTIllegalLicenseException)
            {
                WTForms.ShowInfoMessageBox(
                      string.Format(
                      WTApplication.WTLang.GetMsgSafe(312,
                      "No valid license information could be found in the clipboard.")),
                      null);

                model.IsSuccessful = false; 
                return model;
            }
        }

        private void ShowIllegalLicMessage()
        {
            WTForms.ShowErrorMessageBox(
                string.Format(
                WTApplication.WTLang.GetMsgSafe(309, "The License you entered could not be added!")),
                null);
        }

        /// <summary>
        /// The argument may hold several module names joined by newlines; it fills placeholder {0}
        /// of message 310.
        /// </summary>
        private void ShowLicensesAddedBox(string moduleName)
        {
            // simple information dialog that licenses were added
            WTForms.ShowInfoMessageBox(
                string.Format(
                WTApplication.WTLang.GetMsgSafe(310, "Added / updated License for\n{0}"),
                moduleName));
        }
    }
}
