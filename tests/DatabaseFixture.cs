/*
 * The constructor finds the repository root, the newest built server program and the schema
 * script, launches the server with dotnet and waits for its first output line. Dispose later stops
 * that process.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) with the schema script once for all the
    /// database tests, on the port that App.config's connection string names, and stops it at the end.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private readonly Process server;

        public DatabaseFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until it finds one that holds stubs. If there is
            // none, GetDirectoryName eventually returns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Several builds may exist under bin; the most recently written one wins, and First
            // throws if none is found.
            string program = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            string schema = Path.Combine(root, "src", "DataBase", "MES.sql");
            // The data source has the form host,port, so the part after the comma is the port;
            // without a comma, [1] throws.
            string port = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["SqlConnString"].ConnectionString).DataSource.Split(',')[1];
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{program}\" {port} \"{schema}\" --watch-stdin")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // Blocks until the first output line arrives; null means the process ended without
            // writing anything.
            string line = server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("ready"))
            {
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + line);
            }
        }

        public void Dispose()
        {
            // Closing standard input is the stop signal. A process still running after 5000 ms is
            // killed.
            server.StandardInput.Close();
            if (!server.WaitForExit(5000))
            {
                server.Kill();
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
