// Stand-in for the Credit Portal gateway server: command line entry point.
namespace Gateway;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[0], out var port) || port < 0 || port > 65535)
        {
            Console.Error.WriteLine("usage: Gateway <port, 0 = any free> <keys.json>");
            return 2;
        }
        using var server = new GatewayServer(args[1]);
        Console.WriteLine(server.Start(port));

        using var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) =>
        {
            e.Cancel = true;
            stop.Set();
        };
        stop.Wait();
        return 0;
    }
}
