/*
 * Event arguments that carry one PreferenceChangeEvents value, set in the constructor and exposed
 * read-only through LinkPreferenceEvent.
 */
using System;

namespace KVMControlApplication {
    public class PreferenceChangeEventArgs : EventArgs {

        private PreferenceChangeEvents _preferenceChangeEvent;

        public PreferenceChangeEventArgs(PreferenceChangeEvents preferenceChangeEvent) {
            _preferenceChangeEvent = preferenceChangeEvent;
        }

        public PreferenceChangeEvents LinkPreferenceEvent {
            get {
                return _preferenceChangeEvent;
            }
        }
    }
}
