/*
 * Stand-in for the TheLazy.Net preset site, which cannot be reached from here: a small web server
 * on loopback, the port from its command line (a presets folder may follow; the default is the
 * presets folder beside the program). Each folder in it is one preset, named by its id, holding
 * preset.cfg (the file a user uploads: the combined file that the Mediator writes), info.txt
 * (title, game and author, a line each) and its thumbnails (*.png). Every answer is built from
 * those files, in the lines that the Mediator reads:
 *   /games/preset/newlist/?page=N      the listing, 24 presets a page
 *   /games/preset/ID                   a preset's page
 *   /games/preset/ID/download/         the preset file
 *   /static/media/smallthumb/NAME      a thumbnail
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace TheLazyNet
{
    public static class Site
    {
        public static void Main(string[] args)
        {
            string presets = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "presets");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("TheLazy.Net stand-in on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    byte[] answer = Answer(presets, context.Request.Url);
                    if (answer == null)
                        context.Response.StatusCode = 404;
                    else
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static byte[] Answer(string presets, Uri url)
        {
            string[] path = url.AbsolutePath.Trim('/').Split('/');
            string[] ids = Directory.GetDirectories(presets).Select(Path.GetFileName).OrderBy(id => id, StringComparer.Ordinal).ToArray();
            if (path.Length == 3 && path[0] == "games" && path[2] == "newlist")
            {
                int page = int.Parse(url.Query.Replace("?page=", ""));
                StringBuilder list = new StringBuilder("<table>\n");
                foreach (string id in ids.Skip((page - 1) * 24).Take(24))
                    list.Append("            <tr>\n                <td><a href=\"/games/preset/" + id + "/\">" + Encode(Info(presets, id)[0]) + "</a></td>\n            </tr>\n");
                return Encoding.UTF8.GetBytes(list.Append("</table>\n").ToString());
            }
            if (path.Length >= 3 && path[0] == "games" && ids.Contains(path[2]))
            {
                string folder = Path.Combine(presets, path[2]);
                if (path.Length == 4 && path[3] == "download")
                    return File.ReadAllBytes(Path.Combine(folder, "preset.cfg"));
                string[] info = Info(presets, path[2]);
                StringBuilder page = new StringBuilder("<html>\n<head>\n    <title>" + Encode(info[0]) + "</title>\n</head>\n<body>\n    <ul>\n");
                page.Append("        <li><a href=\"/games/game/" + Uri.EscapeDataString(info[1]) + "/\">" + Encode(info[1]) + "</a></li>\n    </ul>\n");
                page.Append("        <div class=\"infoline\">Created by <a href=\"/users/u/" + Uri.EscapeDataString(info[2]) + "/\">" + Encode(info[2]) + "</a></div>\n");
                foreach (string thumbnail in Directory.GetFiles(folder, "*.png").Select(Path.GetFileName).OrderBy(t => t, StringComparer.Ordinal))
                    page.Append("                <img src=\"/static/media/smallthumb/" + thumbnail + "\"/>\n");
                page.Append("    <pre>\n" + Encode(File.ReadAllText(Path.Combine(folder, "preset.cfg"))) + "    </pre>\n</body>\n</html>\n");
                return Encoding.UTF8.GetBytes(page.ToString());
            }
            if (path.Length == 4 && path[0] == "static" && path[2] == "smallthumb")
                foreach (string id in ids)
                    if (File.Exists(Path.Combine(presets, id, path[3])))
                        return File.ReadAllBytes(Path.Combine(presets, id, path[3]));
            return null;
        }

        private static string[] Info(string presets, string id)
        {
            return File.ReadAllLines(Path.Combine(presets, id, "info.txt"));
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text);
        }
    }
}
