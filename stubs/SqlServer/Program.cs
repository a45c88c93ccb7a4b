// A stand-in for Microsoft SQL Server, which these machines lack: a small TDS 7.4 server on 127.0.0.1
// that runs the T-SQL the library and EF6 send (queries, data changes, batches with variables,
// cursors and temp tables, scalar functions, stored procedures) on one in-memory SQLite database.
// It is not SQL Server; it covers what MESClassLibrary uses, and every row it returns was stored
// through it.
//
// Usage: SqlServer <port> [schema.sql ...] [--watch-stdin]
//   Runs each script (batches split on lines that read GO), then serves until killed; with
//   --watch-stdin it also stops when its standard input closes (so it ends with the process that
//   started it).
using SqlServerStandIn;

if (args.Length < 1 || !int.TryParse(args[0], out int port))
{
    Console.Error.WriteLine("usage: SqlServer <port> [schema.sql ...] [--watch-stdin]");
    return 2;
}

Engine engine = new();
foreach (string script in args.Skip(1).Where(a => a != "--watch-stdin"))
    engine.RunScript(File.ReadAllText(script));

TdsServer server = new(engine, port);
server.Start();
Console.WriteLine($"SQL Server stand-in ready on 127.0.0.1:{port}");

if (args.Contains("--watch-stdin"))
    _ = Task.Run(() =>
    {
        while (Console.In.ReadLine() != null) { }
        Environment.Exit(0);
    });

await server.Serve();
return 0;
