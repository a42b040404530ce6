// Stand-in for the game server's gift-code web service: on a loopback address it answers the client's posts from a script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// The gift-code web service: the client posts the form fields name, code and serverid to
    /// address + "gift" and shows the JSON answer {code, msg}. The script has one statement a line
    /// ('#' starts a comment):
    ///   code &lt;giftcode&gt; &lt;answer&gt;   the answer to that code
    ///   other &lt;answer&gt;            the answer to any other code
    /// Requests holds the forms received, in order.
    /// </summary>
    public class GiftServer
    {
        HttpListener listener = new HttpListener();
        Dictionary<string, string> answers = new Dictionary<string, string>();
        string other;
        public List<Dictionary<string, string>> Requests = new List<Dictionary<string, string>>();

        public GiftServer(string script)
        {
            foreach (string raw in script.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new[] { ' ' }, 3);
                if (parts[0] == "code" && parts.Length == 3)
                    answers[parts[1]] = parts[2];
                else if (parts[0] == "other" && parts.Length >= 2)
                    other = line.Substring(6).Trim();
                else
                    throw new FormatException("bad gift script line: " + line);
            }
        }

        /// <summary>
        /// Listens on address (e.g. http://127.0.0.1:7080/, ending in '/') until Stop.
        /// </summary>
        public void Start(string address)
        {
            listener.Prefixes.Add(address);
            listener.Start();
            Thread t = new Thread(Serve);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            try
            {
                while (true)
                    Answer(listener.GetContext());
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        void Answer(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2)
                    form[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
            }
            string answer = null;
            if (context.Request.Url.AbsolutePath.EndsWith("/gift"))
            {
                lock (Requests)
                    Requests.Add(form);
                string code;
                form.TryGetValue("code", out code);
                if (code == null || !answers.TryGetValue(code, out answer))
                    answer = other;
            }
            context.Response.StatusCode = answer == null ? 404 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "not found");
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
