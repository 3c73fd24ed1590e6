// Stand-in for the DorleLia site, which cannot be reached here: the album feed and the upload
// service that the plug-in calls, on a loopback prefix. Users, albums and photo names live in
// site.xml in the data folder; each photo's bytes go to photos/<album id>/<file name> there.
// Use: PhotoSite.exe http://127.0.0.1:8088/ DATA_FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace PhotoSite
{
    public class Site
    {
        // ISO-8859-1 maps each byte to one char and back, so the photo's bytes survive the split.
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;

        public Site(string prefix, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add(prefix);
            listener.Start();
        }

        public static void Main(string[] args)
        {
            Site site = new Site(args[0], args[1]);
            Console.WriteLine("DorleLia site stand-in listening on {0}, data in {1}", args[0], args[1]);
            site.Serve();
        }

        /// <summary>
        /// Answers requests one at a time until Stop is called.
        /// </summary>
        public void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                int status = 200;
                string reply;
                try
                {
                    string sitePath = Path.Combine(dataFolder, "site.xml");
                    XDocument site = XDocument.Load(sitePath);
                    string path = context.Request.Url.AbsolutePath;
                    if (context.Request.HttpMethod == "GET" && path == "/Synd-UserAlbums.rss.cfm")
                    {
                        XElement user = FindUser(site, context.Request.QueryString["user_id"]);
                        status = user == null ? 404 : 200;
                        reply = user == null ? "No such user." : Feed(user).ToString();
                    }
                    else if (context.Request.HttpMethod == "POST" && path == "/ws/upload.cfm")
                    {
                        reply = Upload(site, context.Request).ToString();
                        site.Save(sitePath);
                    }
                    else
                    {
                        status = 404;
                        reply = "Not found.";
                    }
                }
                catch (Exception ex)
                {
                    status = 500;
                    reply = ex.Message;
                }

                try
                {
                    byte[] bytes = new UTF8Encoding(false).GetBytes(reply);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The client has gone; serve the next request.
                }
            }
        }

        public void Stop()
        {
            listener.Close();
        }

        private static XElement FindUser(XDocument site, string name)
        {
            return site.Root.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == name);
        }

        private static XElement Feed(XElement user)
        {
            return new XElement("rss", new XAttribute("version", "2.0"),
                new XElement("channel",
                    new XElement("title", "Albums of " + (string)user.Attribute("name")),
                    user.Elements("album").Select(album => new XElement("item",
                        new XElement("title", (string)album.Attribute("title")),
                        new XElement("id", (string)album.Attribute("id"))))));
        }

        private XElement Upload(XDocument site, HttpListenerRequest request)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string fileName = null;
            byte[] photo = null;
            string boundary = request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            string body = Latin1.GetString(new BinaryReader(request.InputStream).ReadBytes((int)request.ContentLength64));

            // Each part is CRLF, "--" and the boundary, its headers, a blank line, then its content.
            foreach (string part in ("\r\n" + body).Split(new string[] { "\r\n--" + boundary }, StringSplitOptions.None))
            {
                int headersEnd = part.IndexOf("\r\n\r\n");
                string headers = headersEnd < 0 ? string.Empty : part.Substring(0, headersEnd);
                Match name = Regex.Match(headers, "\\bname=\"([^\"]*)\"");
                if (!name.Success)
                {
                    continue;
                }
                string content = part.Substring(headersEnd + 4);
                Match file = Regex.Match(headers, "filename=\"([^\"]*)\"");
                if (file.Success)
                {
                    fileName = file.Groups[1].Value.Substring(file.Groups[1].Value.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
                    photo = Latin1.GetBytes(content);
                }
                else
                {
                    fields[name.Groups[1].Value] = Encoding.UTF8.GetString(Latin1.GetBytes(content));
                }
            }

            XElement user = FindUser(site, Field(fields, "username"));
            if (user == null)
            {
                return Fail("Unknown username.");
            }
            if ((string)user.Attribute("email") != Field(fields, "email"))
            {
                return Fail("The email is not the one of this user.");
            }
            XElement album = null;
            if (fields.ContainsKey("album_id"))
            {
                album = user.Elements("album").FirstOrDefault(a => (string)a.Attribute("id") == fields["album_id"]);
                if (album == null)
                {
                    return Fail(string.Format("Album '{0}' is not one of this user's albums.", fields["album_id"]));
                }
            }
            else if (!fields.ContainsKey("new_album_name"))
            {
                return Fail("Either album_id or new_album_name is needed.");
            }
            if (string.IsNullOrEmpty(fileName))
            {
                return Fail("No photo in the request.");
            }

            if (album == null)
            {
                int id = site.Root.Descendants("album").Select(a => (int)a.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
                album = new XElement("album", new XAttribute("id", id), new XAttribute("title", fields["new_album_name"]));
                user.Add(album);
            }
            string albumFolder = Path.Combine(dataFolder, "photos", (string)album.Attribute("id"));
            Directory.CreateDirectory(albumFolder);
            File.WriteAllBytes(Path.Combine(albumFolder, fileName), photo);
            album.Add(new XElement("photo", fileName));

            return new XElement("upload", new XAttribute("status", "ok"),
                new XElement("album_id", (string)album.Attribute("id")),
                new XElement("message", string.Format("Added to album '{0}'.", (string)album.Attribute("title"))));
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : null;
        }

        private static XElement Fail(string message)
        {
            return new XElement("upload", new XAttribute("status", "fail"), new XElement("message", message));
        }
    }
}
