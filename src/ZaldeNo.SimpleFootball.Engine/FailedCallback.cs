/*
 * Delegate for failure callbacks that receive the asynchronous operation's completion arguments.
 */
using System.ComponentModel;

namespace ZaldeNo.SimpleFootball.Engine
{
    public delegate void FailedCallback(AsyncCompletedEventArgs failedArgs);
}
