/*
 * Ties an event type to a profile step and to the history index assigned when it is pushed.
 */
using ProfileStep = IR6500Com.Entities.ExtendedProfileStep;

namespace IR6500Com;

public class ProcessEvent
{
    public ProfileStep ProfileStep { get; set; }
    public int? TimelineStep { get; set; }
    public EventType EventType { get; set; }
}
