// Stand-in for the game's progress server: InsertBSS.php, UpdateBSS.php and DownloadBSS.php on loopback, rows kept in memory.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public sealed class GameServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly ConcurrentDictionary<string, string> rows = new ConcurrentDictionary<string, string>();

    public int Port { get; }

    public GameServer(int port)
    {
        Port = port;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        using (GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 5080))
        {
            Console.WriteLine("game server on http://127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (HttpListenerException) { return; }
            catch (ObjectDisposedException) { return; }
            string answer = Answer(context.Request.Url.AbsolutePath, Form(context.Request));
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static System.Collections.Specialized.NameValueCollection Form(HttpListenerRequest request)
    {
        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            return System.Web.HttpUtility.ParseQueryString(reader.ReadToEnd());
    }

    string Answer(string path, System.Collections.Specialized.NameValueCollection form)
    {
        string device = form["DeviceID"] ?? string.Empty;
        switch (path)
        {
            case "/InsertBSS.php": return rows.TryAdd(device, form["GameProgress"] ?? string.Empty) ? "Inserted" : "Exists";
            case "/UpdateBSS.php": rows[device] = form["GameProgress"] ?? string.Empty; return "Updated";
            case "/DownloadBSS.php": return rows.TryGetValue(device, out string progress) ? progress : string.Empty;
            default: return null;
        }
    }

    public void Dispose() { listener.Close(); }
}
