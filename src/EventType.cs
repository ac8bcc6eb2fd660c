/*
 * Numbered event kinds that start at 1, so a default value of 0 matches no named member.
 */
namespace IR6500Com;

public enum EventType
{
    PROCESS_STARTED = 1,
    PROCESS_COMPLETE = 2,
    STEP_UPDATED = 3,
}
