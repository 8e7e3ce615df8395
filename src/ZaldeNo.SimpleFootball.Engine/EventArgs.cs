/*
 * Generic EventArgs that carries one read-only payload, set once through the constructor.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine {
    public class EventArgs<T> : EventArgs {
        private T _data;

        public T Data {
            get {
                return _data;
            }
        }

        public EventArgs(T data) {
            _data = data;
        }
    }
}
