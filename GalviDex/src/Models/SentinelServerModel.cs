/*
 * Holds three flags (IsLocal, IsServer, IsBackup), an IsServerEnabled flag and five server-name
 * strings, each behind a property that writes through SetField. Unlike IsModeISO and IsModeFDA in
 * UpdateRCSettingsModel, the three flags are not kept exclusive here, so any mix, including all
 * true, can be stored. OldServerName is never filled from ServerName here, so keeping the previous
 * name is left to the caller.
 */
namespace GalviDex.Models {
    public class SentinelServerModel : BaseModel {
        private bool _isLocal;
        private bool _isServer;
        private bool _isBackup;
        private string _serverName;
        private string _oldServerName;
        private string _currentServer;
        private string _backupServer;

        private string _noSentinelServer;

        public string BackupServer {
            get => _backupServer;
            set => SetField(ref _backupServer, value);
        }

        public string CurrentServer {
            get => _currentServer;
            set => SetField(ref _currentServer, value);
        }

        public bool IsBackup {
            get => _isBackup;
            set => SetField(ref _isBackup, value);
        }

        public bool IsLocal {
            get => _isLocal;
            set => SetField(ref _isLocal, value);
        }

        public bool IsServer {
            get => _isServer;
            set => SetField(ref _isServer, value);
        }

        public bool IsServerEnabled {
            get => _isServerEnabled;
            set => SetField(ref _isServerEnabled, value);
        }

        public string NoSentinelServer {
            get => _noSentinelServer;
            set => SetField(ref _noSentinelServer, value);
        }

        public string OldServerName {
            get => _oldServerName;
            set => SetField(ref _oldServerName, value);
        }

        public string ServerName {
            get => _serverName;
            set => SetField(ref _serverName, value);
        }

        /// <summary>
        /// Declared after its property; field order has no effect in C#, and it starts false.
        /// </summary>
        private bool _isServerEnabled;
    }
}
