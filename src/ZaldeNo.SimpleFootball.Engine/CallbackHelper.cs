/*
 * Invokes optional success and failure callbacks, so callers can pass null when they want no
 * notification. Each overload calls its delegate only when it is non-null.
 */
using System.ComponentModel;

namespace ZaldeNo.SimpleFootball.Engine {
    public static class CallbackHelper {
        public static void InvokeCallback(Callback callback) {
            if (callback != null) {
                callback();
            }
        }

        public static void InvokeCallback<T>(Callback<T> callback, T result) {
            if (callback != null) {
                callback(result);
            }
        }

        /// <summary>
        /// The failure callback receives the AsyncCompletedEventArgs exactly as given.
        /// </summary>
        public static void InvokeCallback(FailedCallback failedCallback, AsyncCompletedEventArgs args) {
            if (failedCallback != null) {
                failedCallback(args);
            }
        }
    }
}
