/*
 * Holds only an integer channel identifier, with no other data.
 */
namespace IR6500Com.Entities;

public class Channel
{
    public int ChannelId { get; set; }
}
