// Stand-in for the vocabulary services that the linked-data rules of 010 name (a names and a
// subjects vocabulary), on 127.0.0.1 over a small in-memory vocabulary each. GET
// /<vocabulary>/label/<label> answers 302 with the heading's URI in X-Uri and Location when the label
// matches a heading (case, spaces and punctuation aside), 404 otherwise. Usage: VocabService [port]
// (8751); it serves until its standard input closes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace VocabService
{
    static class Program
    {
        static readonly Dictionary<string, string[]> Vocabularies = new Dictionary<string, string[]>
        {
            ["names"] = new[] { "Twain, Mark, 1835-1910", "Austen, Jane, 1775-1817", "Library of Congress" },
            ["subjects"] = new[] { "Cats", "Cats--Behavior", "Dogs", "Whaling--Fiction" }
        };

        static string Key(string label) => new string(label.Where(char.IsLetterOrDigit).Select(char.ToLowerInvariant).ToArray());

        static void Serve(HttpListenerContext context, string root)
        {
            // /<vocabulary>/label/<label>; the label may hold escaped slashes.
            string[] path = context.Request.RawUrl.Split(new[] { '/' }, 4);
            int index = path.Length == 4 && path[2] == "label" && Vocabularies.ContainsKey(path[1])
                ? Array.FindIndex(Vocabularies[path[1]], h => Key(h) == Key(Uri.UnescapeDataString(path[3]))) : -1;
            if (index < 0) context.Response.StatusCode = 404;
            else
            {
                string uri = root + path[1] + "/" + (path[1] == "names" ? "n" : "sh") + (index + 1);
                context.Response.StatusCode = 302;
                context.Response.Headers["X-Uri"] = uri;
                context.Response.Headers["X-PrefLabel"] = Vocabularies[path[1]][index];
                context.Response.RedirectLocation = uri;
            }
            context.Response.Close();
        }

        static void Main(string[] args)
        {
            string root = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8751") + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            new Thread(() => { while (listener.IsListening) { try { Serve(listener.GetContext(), root); } catch (HttpListenerException) { } } }) { IsBackground = true }.Start();
            Console.WriteLine("Listening");
            Console.In.ReadToEnd();
            listener.Stop();
        }
    }
}
