/*
 * Holds three independent check flags and two mode flags, IsModeISO and IsModeFDA. When one mode
 * is switched on and SetField returns true, the setter clears the other mode.
 */
namespace GalviDex.Models {
    public class UpdateRCSettingsModel : BaseModel {
        private bool _checkParts;
        private bool _checkTools;
        private bool _checkToollists;
        private bool _isModeIso;
        private bool _isModeFda;

        public bool CheckParts {
            get => _checkParts;
            set => SetField(ref _checkParts, value);
        }

        public bool CheckTools {
            get => _checkTools;
            set => SetField(ref _checkTools, value);
        }

        public bool CheckToollists {
            get => _checkToollists;
            set => SetField(ref _checkToollists, value);
        }

        public bool IsModeISO {
            get => _isModeIso;
            set {
                // Trace: FDA is true and ISO is set to true, and SetField returns true, so
                // IsModeFDA = false runs. That setter's own condition fails because its value is
                // false, so the chain stops with ISO true and FDA false. Setting ISO to false
                // clears nothing, so both modes can be false.
                if(SetField(ref _isModeIso, value) && value) {
                    IsModeFDA = false;
                }
            }
        }

        public bool IsModeFDA {
            get => _isModeFda;
            set {
                if(SetField(ref _isModeFda, value) && value) {
                    IsModeISO = false;
                }
            }
        }
    }
}
