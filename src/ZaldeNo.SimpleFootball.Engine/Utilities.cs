/*
 * Shares one Random instance across the engine instead of creating a new generator for each use.
 */
using System;

namespace ZaldeNo.SimpleFootball.Engine {
    public static class Utilities {
        private static Random _random = new Random();

        public static Random Random {
            get {
                return _random;
            }
        }
    }
}
