// Stand-in for the game's server (a server is not rebuilt): an HttpListener on 127.0.0.1 that
// answers /ao2/u3d.php with the settings file u3d.json and /online_config.php with
// online_config.json, both read from its data folder, and logs the decoded content sent to
// /ao2/click_log.php. Any other path: 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string dataFolder;

        public readonly List<string> ClickLog = new List<string>();

        public string Url { get; private set; }

        public Server(string dataFolder)
        {
            this.dataFolder = dataFolder;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            string body = null;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/ao2/u3d.php": body = File.ReadAllText(Path.Combine(dataFolder, "u3d.json")); break;
                case "/online_config.php": body = File.ReadAllText(Path.Combine(dataFolder, "online_config.json")); break;
                case "/ao2/click_log.php":
                    string content = context.Request.QueryString["content"];
                    lock (ClickLog) ClickLog.Add(content);
                    Console.WriteLine("server click_log: " + content);
                    body = "ok";
                    break;
            }
            context.Response.StatusCode = body == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose() { listener.Close(); }
    }
}
