// Stand-in for the heater controller, a device we don't have: serves the device end of a virtual
// serial line (stubs/line.sh makes one) and prints every value written to it.
using ControllerStandIn;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: ControllerStandIn <device-side port path>");
    return 2;
}

using var line = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 0);
Console.WriteLine("controller stand-in on " + args[0]);
new Controller().Serve(line);
Console.WriteLine("line closed");
return 0;
