// Stand-in for the game server (not the real server): answers each HTTP request with the JSON file for its path
// under the data folder (`GET /api/UItems?x=1` -> DIR/api/UItems.json; another method -> DIR/api/UItems.POST.json
// first, then the plain one), 404 where there is none, and prints each request and its body. DIR/api/UItems.status
// beside them sets the answer's status code (first line) and headers (the other lines, "Name: value"). A WebSocket request
// goes to BattleSocket, which plays the battle server, unless DIR/battle.status (for /battle) refuses it with its status.
//   dotnet run --project stubs/Server -- --port 5080 --data DIR
// Tests start it in-process with ServerStandIn.Start(0, dir, log) on a free loopback port.
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Otogi.ServerStandIn
{
    public static class ServerStandIn
    {
        public static void Main(string[] args)
        {
            var port = 5080;
            var data = ".";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
            }
            using var server = Start(port, data, Console.Out);
            Console.WriteLine($"Serving {Path.GetFullPath(data)} at {server.Url}");
            server.App.WaitForShutdown();
        }

        /// <summary>Starts the server on the loopback port (0: a free one) and returns once it listens.</summary>
        public static RunningServer Start(int port, string dataDir, TextWriter log)
        {
            log = TextWriter.Synchronized(log);
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrel(options => options.Listen(IPAddress.Loopback, port));
            var app = builder.Build();
            app.UseWebSockets();
            app.Run(context => Answer(context, dataDir, log));
            Task.Run(() => app.StartAsync()).GetAwaiter().GetResult(); // not on the caller's SynchronizationContext
            return new RunningServer(app, app.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>()
                .Features.Get<IServerAddressesFeature>().Addresses.First());
        }

        private static async Task Answer(HttpContext context, string dataDir, TextWriter log)
        {
            var request = context.Request;
            if (context.WebSockets.IsWebSocketRequest)
            {
                log.WriteLine($"WEBSOCKET {request.Path}{request.QueryString}");
                var refused = Path.Combine(dataDir, request.Path.Value.Trim('/') + ".status"); // DIR/battle.status: refused with its status
                if (File.Exists(refused))
                {
                    context.Response.StatusCode = int.Parse(File.ReadLines(refused).First().Trim());
                    log.WriteLine($"  -> {context.Response.StatusCode} (refused)");
                    return;
                }
                using var socket = await context.WebSockets.AcceptWebSocketAsync();
                await BattleSocket.Run(socket, dataDir, log.WriteLine);
                return;
            }

            var body = await new StreamReader(request.Body).ReadToEndAsync();
            var auth = string.Join(" ", new[] { "token", "Authorization" }
                .Where(name => request.Headers.ContainsKey(name)).Select(name => $"{name}={request.Headers[name]}"));
            log.WriteLine($"{request.Method} {request.Path}{request.QueryString} {auth}".TrimEnd());
            if (body.Length > 0) log.WriteLine(body);

            var file = Path.Combine(dataDir, request.Path.Value.Trim('/'));
            var answer = new[] { $"{file}.{request.Method}.json", $"{file}.json" }.FirstOrDefault(File.Exists);
            if (File.Exists($"{file}.status"))
            {
                // DIR/api/X.status: the status code on its first line, then header lines ("Name: value")
                var lines = File.ReadAllLines($"{file}.status").Where(l => l.Trim().Length > 0).ToArray();
                context.Response.StatusCode = int.Parse(lines[0].Trim());
                foreach (var header in lines.Skip(1).Select(l => l.Split(':', 2)))
                    context.Response.Headers[header[0].Trim()] = header[1].Trim();
                log.WriteLine($"  -> {lines[0].Trim()} {string.Join(", ", lines.Skip(1))}".TrimEnd());
                if (answer == null || context.Response.StatusCode == StatusCodes.Status304NotModified) return;
            }
            if (answer == null)
            {
                log.WriteLine($"  -> 404 (no {file}.json)");
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            context.Response.ContentType = "application/json";
            await context.Response.SendFileAsync(answer);
        }
    }

    /// <summary>The running server: its URL (e.g. http://127.0.0.1:5080); disposing it stops the server.</summary>
    public sealed class RunningServer : IDisposable
    {
        public RunningServer(WebApplication app, string url)
        {
            App = app;
            Url = url;
        }

        public WebApplication App { get; }
        public string Url { get; }

        public void Dispose()
        {
            Task.Run(async () =>
            {
                await App.StopAsync();
                await App.DisposeAsync();
            }).GetAwaiter().GetResult();
        }
    }
}
