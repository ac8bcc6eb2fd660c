/*
 * A request supplies a DataPacket to send and the address string it targets.
 */
namespace IR6500Com.Messages;

public interface AL808Request
{
    DataPacket getDataToSend();

    string getAddress();
}
