/*
 * Checks IsolatedStorageHelper against the settings store: what SaveObject writes, that
 * DeleteObject clears both the store and the helper's cache, and that a first read of a missing
 * key is remembered. It also checks that each CallbackHelper.InvokeCallback overload ignores a
 * null callback and passes its argument to a given one.
 */
using System;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using Xunit;

using ZaldeNo.SimpleFootball.Engine;

namespace ZaldeNo.SimpleFootball.Engine.Tests {
    public class StorageTests {
        [Fact]
        public void DeleteObjectClearsStorageAndTheCache() {
            IsolatedStorageHelper.SaveObject("DeletedKey", "kept");
            // The helper stores the value as text, so the string is kept with its surrounding
            // quotes.
            Assert.Equal("\"kept\"", IsolatedStorageSettings.ApplicationSettings["DeletedKey"]);
            Assert.Equal("kept", IsolatedStorageHelper.GetObject<String>("DeletedKey"));

            // After the delete, the key must be gone from the store and a read must give null
            // rather than a cached "kept".
            IsolatedStorageHelper.DeleteObject("DeletedKey");

            Assert.False(IsolatedStorageSettings.ApplicationSettings.Contains("DeletedKey"));
            Assert.Null(IsolatedStorageHelper.GetObject<String>("DeletedKey"));
        }

        [Fact]
        public void FirstReadOfAMissingKeyIsCached() {
            // This first read finds nothing and caches that. The raw value written straight to the
            // settings afterwards is then not seen, so the second read must also give null.
            Assert.Null(IsolatedStorageHelper.GetObject<String>("NeverSavedKey"));

            IsolatedStorageSettings.ApplicationSettings["NeverSavedKey"] = "\"later\"";
            String second = IsolatedStorageHelper.GetObject<String>("NeverSavedKey");
            // The raw entry is removed so it does not linger in the shared store for other tests.
            IsolatedStorageSettings.ApplicationSettings.Remove("NeverSavedKey");

            Assert.Null(second);
        }

        [Fact]
        public void CallbackHelperCallsOnlyAGivenCallback() {
            AsyncCompletedEventArgs args = new AsyncCompletedEventArgs(null, false, null);
            // Each null callback, one per overload, must be skipped without throwing.
            CallbackHelper.InvokeCallback((Callback)null);
            CallbackHelper.InvokeCallback<int>(null, 1);
            CallbackHelper.InvokeCallback((FailedCallback)null, args);

            int calls = 0, result = 0;
            AsyncCompletedEventArgs failed = null;
            CallbackHelper.InvokeCallback(() => calls++);
            CallbackHelper.InvokeCallback<int>(value => result = value, 5);
            CallbackHelper.InvokeCallback(new FailedCallback(value => failed = value), args);

            Assert.Equal(1, calls);
            Assert.Equal(5, result);
            Assert.Same(args, failed);
        }
    }
}
