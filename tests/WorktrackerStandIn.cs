/*
 * Starts a server process per instance on a free loopback port, reads AuthCode from the same data
 * file the process is given, exposes the api.asmx and restapi addresses, and kills the process on
 * Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// The worktracker stand-in (stubs/Worktracker) started for one test on a free loopback port,
/// serving stubs/Worktracker/company.json or dataFile; delay is its optional report delay in
/// milliseconds.
/// </summary>
public sealed class WorktrackerStandIn : IDisposable
{
    /// <summary>
    /// Two levels above the base directory; the data file and the executable paths are resolved
    /// from here.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
    readonly Process process;

    public static readonly string Company = Path.Combine(Root, "stubs", "Worktracker", "company.json");

    public WorktrackerStandIn(int delay = 0, string dataFile = null)
    {
        dataFile = dataFile ?? Company;
        AuthCode = (Guid)JObject.Parse(File.ReadAllText(dataFile))["AuthCode"];
        var port = FreePort();
        process = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Root, "out", "stubs", "Worktracker.exe")}\" {port} \"{dataFile}\" {delay}") { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks on the first output line; the "listening" assertion means the server has bound
        // its port before the addresses are used.
        Assert.Contains("listening", process.StandardOutput.ReadLine());
        // Reads the remaining output asynchronously so the redirected pipe cannot fill and stall
        // the child process.
        process.StandardOutput.ReadToEndAsync();
        ApiAddress = $"http://127.0.0.1:{port}/api.asmx";
        RestApiAddress = $"http://127.0.0.1:{port}/restapi/";
    }

    public Guid AuthCode { get; }
    public string ApiAddress { get; }
    public string RestApiAddress { get; }

    /// <summary>
    /// Port 0 makes the OS pick a free port; the listener is stopped so the child process can bind
    /// it.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // Waits after Kill so the process has ended before Dispose returns.
        process.Kill();
        process.WaitForExit();
    }
}
