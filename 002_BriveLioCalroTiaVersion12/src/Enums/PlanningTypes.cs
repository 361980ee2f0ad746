/*
 * Two planning modes for UserSettings.PlanningType; DetectExcept is the default there.
 */
namespace BriveLio.CalroTia.Version1_2.Enums
{
    public enum PlanningTypes { DetectExcept, DontDetectBut }
}
