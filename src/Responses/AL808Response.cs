/*
 * Exposes a controller response only as raw bytes, with no parsed fields.
 */
namespace IR6500Com.Responses;

public interface AL808Response
{
    byte[] getRawData();
}
