// Stand-in for the game's own server (what SolteRoManager asks by WWW): a small HTTP server on
// 127.0.0.1 at a free port, run by the start and the tests, which point SolteRoManager's
// m_SolteRoCongigURL at ConfigURL and m_SolteRoURL at UserURL. It answers:
//   GET /config        the "config" object of config.json beside this file ({base} = its base address);
//   GET /cs?q=<Base64 of {"gid","csid"}>   Base64 of {"result":...}: an unknown game 999, an empty
//       csid a new ID (100, "csid"), a gift code of config.json its gold once (200, "items"),
//       an ID it gave out with nothing waiting 400, anything else 404;
//   GET /banner.png    the house banner's picture (banner.png beside this file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class GameServer
{
    static readonly object m_Lock = new object();
    static readonly HashSet<string> m_GameIds = new HashSet<string>();
    static readonly Dictionary<string, int> m_Gifts = new Dictionary<string, int>();
    static readonly Dictionary<string, string> m_Users = new Dictionary<string, string>();
    static TcpListener m_Listener;
    static string m_BaseURL;
    static string m_Config;
    static byte[] m_Banner;

    /// <summary>For SolteRoManager.m_SolteRoCongigURL.</summary>
    public static string ConfigURL { get { return m_BaseURL + "config"; } }

    /// <summary>For SolteRoManager.m_SolteRoURL, to which the game appends its Base64 query.</summary>
    public static string UserURL { get { return m_BaseURL + "cs?q="; } }

    /// <summary>Starts the server (once) and returns its base address, "http://127.0.0.1:port/".</summary>
    public static string Start()
    {
        lock (m_Lock)
        {
            if (m_Listener != null)
            {
                return m_BaseURL;
            }
            string l_folder = Path.Combine(AppContext.BaseDirectory, "GameServer");
            m_Listener = new TcpListener(IPAddress.Loopback, 0);
            m_Listener.Start();
            m_BaseURL = "http://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "/";
            m_GameIds.Clear();
            m_Gifts.Clear();
            using (JsonDocument l_doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(l_folder, "config.json"))))
            {
                foreach (JsonElement l_id in l_doc.RootElement.GetProperty("gameIds").EnumerateArray())
                {
                    m_GameIds.Add(l_id.GetString());
                }
                foreach (JsonProperty l_gift in l_doc.RootElement.GetProperty("gifts").EnumerateObject())
                {
                    m_Gifts[l_gift.Name] = l_gift.Value.GetInt32();
                }
                m_Config = l_doc.RootElement.GetProperty("config").GetRawText().Replace("{base}", m_BaseURL);
            }
            m_Banner = File.ReadAllBytes(Path.Combine(l_folder, "banner.png"));
            TcpListener l_listener = m_Listener;
            new Thread(() => Accept(l_listener)) { IsBackground = true, Name = "GameServer" }.Start();
            return m_BaseURL;
        }
    }

    public static void Stop()
    {
        lock (m_Lock)
        {
            if (m_Listener != null)
            {
                m_Listener.Stop();
                m_Listener = null;
            }
        }
    }

    static void Accept(TcpListener p_listener)
    {
        while (true)
        {
            TcpClient l_client;
            try
            {
                l_client = p_listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return; // stopped
            }
            ThreadPool.QueueUserWorkItem(_ => Serve(l_client));
        }
    }

    static void Serve(TcpClient p_client)
    {
        using (p_client)
        {
            try
            {
                NetworkStream l_stream = p_client.GetStream();
                StreamReader l_reader = new StreamReader(l_stream, Encoding.ASCII);
                string[] l_request = (l_reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(l_reader.ReadLine()))
                {
                }
                string l_type = "text/plain";
                byte[] l_body;
                int l_status = Answer(l_request.Length > 1 ? l_request[1] : "/", ref l_type, out l_body);
                byte[] l_head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                    l_status, l_status == 200 ? "OK" : "Error", l_type, l_body.Length));
                l_stream.Write(l_head, 0, l_head.Length);
                l_stream.Write(l_body, 0, l_body.Length);
            }
            catch (IOException)
            {
                // The client went away.
            }
        }
    }

    static int Answer(string p_target, ref string p_type, out byte[] p_body)
    {
        int l_mark = p_target.IndexOf('?');
        string l_path = l_mark < 0 ? p_target : p_target.Substring(0, l_mark);
        string l_query = l_mark < 0 ? string.Empty : p_target.Substring(l_mark + 1);
        p_body = Encoding.UTF8.GetBytes("not found");
        if (l_path == "/config")
        {
            p_type = "application/json";
            p_body = Encoding.UTF8.GetBytes(m_Config);
            return 200;
        }
        if (l_path == "/banner.png")
        {
            p_type = "image/png";
            p_body = m_Banner;
            return 200;
        }
        if (l_path != "/cs" || !l_query.StartsWith("q="))
        {
            return 404;
        }
        string l_gid;
        string l_csid;
        try
        {
            string l_json = Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(l_query.Substring(2))));
            using (JsonDocument l_doc = JsonDocument.Parse(l_json))
            {
                l_gid = l_doc.RootElement.GetProperty("gid").GetString();
                l_csid = l_doc.RootElement.GetProperty("csid").GetString();
            }
        }
        catch (Exception)
        {
            p_body = Encoding.UTF8.GetBytes("bad query");
            return 400;
        }
        p_body = Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(UserAnswer(l_gid, l_csid))));
        return 200;
    }

    static string UserAnswer(string p_gid, string p_csid)
    {
        lock (m_Lock)
        {
            int l_gold;
            string l_owner;
            if (!m_GameIds.Contains(p_gid))
            {
                return JsonSerializer.Serialize(new { result = 999 });
            }
            if (string.IsNullOrEmpty(p_csid))
            {
                string l_new = "CS" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
                m_Users[l_new] = p_gid;
                return JsonSerializer.Serialize(new { result = 100, csid = l_new });
            }
            if (m_Gifts.TryGetValue(p_csid, out l_gold))
            {
                m_Gifts.Remove(p_csid);
                return JsonSerializer.Serialize(new { result = 200, items = new[] { new object[] { "gold", l_gold } } });
            }
            if (m_Users.TryGetValue(p_csid, out l_owner) && l_owner == p_gid)
            {
                return JsonSerializer.Serialize(new { result = 400 });
            }
            return JsonSerializer.Serialize(new { result = 404 });
        }
    }
}
