/*
 * Reads and changes the configured license server. The current setting comes from the machine
 * registry and falls into one of three modes: a marker value meaning no server, the fixed backup
 * host, or any other named server. Changing the setting runs an external setter program from the
 * application root, then rereads the registry to see whether the value actually changed.
 */
using System;
using System.IO;
using Ninject;
using GalviDex.Base;
using GalviDex.Business;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Business.BusinessFacade
{
    public class SentinelServerFacade : BaseBusinessFacade, ISentinelServerService
    {
        /// <inheritdoc />
        public SentinelServerModel GetSentinelServerModel(SentinelServerModel model)
        {
            
            model.BackupServer = "sentinel.lanrinor.com";
            model.NoSentinelServer = "nosentinelserver";
            model.ServerName = WTDataExchange.GetRegistry(@"HKEY_LOCAL_MACHINE\Software\Datos", "LicenseServer", model.NoSentinelServer).ToString();
            model.OldServerName = WTDataExchange.GetRegistry(@"HKEY_LOCAL_MACHINE\Software\Datos", "#LicenseServer", "").ToString();
            model.IsServerEnabled = true;
            // In local and backup modes, CurrentServer shows the previously saved name from the
            // second registry value and the server field stays editable; only a named server
            // disables the field.
            if (model.ServerName == model.NoSentinelServer)
            {
                model.CurrentServer = model.OldServerName;
                model.IsLocal = true;
            }
            else if (model.ServerName == model.BackupServer)
            {
                model.CurrentServer = model.OldServerName;
                model.IsBackup = true;
            }
            else
            {
                model.IsServer = true;
                model.CurrentServer = model.ServerName;
                model.IsServerEnabled = false;
            }

            return model;
        }

        public T Refresh<T>(T model) where T : BaseModel
        {
            if (typeof(T) == typeof(SentinelServerModel))
            {
                return (T)Refresh((SentinelServerModel)(object)model);
            }
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public BaseModel Refresh(SentinelServerModel model)
        {
            // The server field can be edited unless the named-server option is chosen.
            model.IsServerEnabled = !model.IsServer;
            return model;
        }

        /// <inheritdoc />
        public ResultEnum AddUpdateServer(SentinelServerModel _model)
        {
            if (_model.IsBackup)
            {
                _model.CurrentServer = _model.BackupServer;
            }
            else if (_model.IsServer)
            {
                _model.CurrentServer = _model.CurrentServer;
            }
            else 
            {
                _model.CurrentServer = _model.NoSentinelServer;
            }

            // Example: the registry holds the marker and the user picks backup. The target is the
            // backup host, which differs from the stored value, so the setter runs; OK is returned
            // if the registry no longer holds the marker and None if it still does. Picking the
            // current mode again returns Abort without launching anything.
            if (_model.CurrentServer != _model.ServerName)
            {
                AppLauncher.Launch($@"{Path.Combine(WTIO.WTApplicationRootDirectory, "OBRETIX-SetSentinelServer.exe")}", _model.CurrentServer);
                _model.CurrentServer = WTDataExchange.GetRegistry(@"HKEY_LOCAL_MACHINE\Software\Datos", "LicenseServer", _model.NoSentinelServer).ToString();
                
                return _model.CurrentServer != _model.ServerName ? ResultEnum.OK : ResultEnum.None;
            }

            return ResultEnum.Abort;
        }
    }
}
