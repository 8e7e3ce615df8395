/*
 * Exposes a process-wide GameChanged event that engine code raises through OnGameChanged, with a
 * null sender and empty arguments.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine {
    public static class ApplicationEvents {
        public static event EventHandler GameChanged;

        internal static void OnGameChanged() {
            // Copying to a local means the null check and the call use the same delegate even if a
            // handler unsubscribes in between.
            EventHandler handler = GameChanged;
            if (handler != null) {
                handler(null, EventArgs.Empty);
            }
        }
    }
}
