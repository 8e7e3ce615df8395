/*
 * Delegate shapes for callbacks that receive zero, one or two result values.
 */
namespace ZaldeNo.SimpleFootball.Engine
{
    public delegate void Callback();

    public delegate void Callback<TArgs>(TArgs result);

    public delegate void Callback<TArgs, TArgs2>(TArgs firstResult, TArgs2 secondResult);
}
