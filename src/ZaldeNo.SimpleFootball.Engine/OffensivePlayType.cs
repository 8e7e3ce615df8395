/*
 * Offensive play kinds, numbered implicitly from 0 (Run) to 4 (Punt).
 */
namespace ZaldeNo.SimpleFootball.Engine
{
    public enum OffensivePlayType
    {
        Run,
        ShortPass,
        DeepPass,
        FieldGoal,
        Punt
    }
}
