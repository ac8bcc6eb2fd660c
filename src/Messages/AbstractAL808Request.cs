/*
 * Holds the device address shared by the addressed requests and checks it once, in the
 * constructor. Subclasses build their frames from that address, either through GetAddrH and
 * GetAddrL or by encoding it themselves.
 */
using System;
using System.Text;

namespace IR6500Com.Messages
{
    abstract class AbstractAL808Request : AL808Request
    {
        protected string address;

        public abstract DataPacket getDataToSend();

        public AbstractAL808Request(string address = "01")
        {
            // Length counts characters, not encoded bytes, and a null address throws
            // NullReferenceException at this check.
            if (address.Length != 2)
            {
                throw new System.ArgumentException("device address must be 2 bytes long");
            }
            this.address = address;
        }

        public string getAddress()
        {
            return address;
        }

        protected byte GetAddrH()
        {
            if (address.Length == 1) return 0;
            return Encoding.ASCII.GetBytes(address)[0];
        }

        protected byte GetAddrL()
        {
            if (address.Length == 1) return Encoding.ASCII.GetBytes(address)[0];
            return Encoding.ASCII.GetBytes(address)[1];
        }
    }
}
