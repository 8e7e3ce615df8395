/*
 * Offensive formations, numbered implicitly from 0 (GoalLine) to 7 (Punt).
 */
namespace ZaldeNo.SimpleFootball.Engine
{
    public enum OffensivePlayFormation
    {
        GoalLine,
        I,
        ProSet,
        SingleBack,
        Shotgun,
        HailMary,
        FieldGoal,
        Punt
    }
}
