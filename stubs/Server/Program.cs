// Stand-in for the practice's web server, and for its key service, which always refuses.
// It answers the requests of the two forms on http://127.0.0.1:PORT/ (8080 unless given),
// from data.txt beside it and from what earlier requests changed; uploaded files are kept in
// the folder "uploads" of the current folder. It prints one line for each request.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Server
{
    static class Program
    {
        static readonly List<string[]> records = new List<string[]>();

        static void Main(string[] args)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.txt")))
            {
                if (line.Trim() != "" && !line.StartsWith("#"))
                {
                    records.Add(line.Split('\t'));
                }
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + "/");
            listener.Start();
            Console.WriteLine("Listening on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string reply;
                try
                {
                    reply = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    reply = "failed~" + ex.Message;
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + reply);
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static IEnumerable<string[]> Of(string kind)
        {
            return records.Where(r => r[0] == kind);
        }

        static string[] Find(string kind, string id)
        {
            return Of(kind).FirstOrDefault(r => r[1] == id);
        }

        static string NewID(string kind)
        {
            return (Of(kind).Select(r => int.Parse(r[1])).DefaultIfEmpty(0).Max() + 1).ToString();
        }

        static string Answer(HttpListenerRequest request)
        {
            NameValueCollection q = request.QueryString;
            string page = request.Url.AbsolutePath.TrimStart('/');
            if (page == "ajax_get_UserPCKeyData.php")
            {
                return "failed~The key of this PC is not registered.";
            }
            if (page == "ajax_add_token.php")
            {
                if (Find("user", q["uid"]) == null)
                {
                    return "failed~Unknown user.";
                }
                records.RemoveAll(r => r[0] == "token" && r[1] == q["uid"]);
                records.Add(new[] { "token", q["uid"], q["t"] });
                return "success";
            }
            if (Find("user", request.Headers["uid"]) == null || string.IsNullOrEmpty(request.Headers["token"]))
            {
                return "failed*unauthorize";
            }
            string[] folder = Find("folder", q["folderid"]);
            switch (page)
            {
                case "ajax_get_template_category_forsave.php":
                    return "success*" + string.Concat(Of("category").Where(c => c[2] == q["aid"]).Select(c => c[1] + "~" + c[3] + "|"));
                case "ajax_get_agency_clients_search_forWord.php":
                    string[] agency = Find("agency", q["aid"]);
                    if (agency == null)
                    {
                        return "failed*Unknown agency.";
                    }
                    string sq = (q["sq"] ?? "").ToLowerInvariant();
                    StringBuilder rows = new StringBuilder();
                    foreach (string[] client in Of("client").Where(c => c[2] == agency[1]))
                    {
                        foreach (string[] matter in Of("matter").Where(m => m[2] == client[1]))
                        {
                            if ((client[3] + "\n" + client[4] + "\n" + matter[3]).ToLowerInvariant().Contains(sq))
                            {
                                rows.Append(string.Join("~", client[3], client[1], client[4], matter[3], client[5], client[6], matter[1], matter[4], client[7]) + "|");
                            }
                        }
                    }
                    return "success*" + rows + "^" + agency[3] + "^0^" + agency[4];
                case "ajax_upload_communication_file.php":
                    return Upload(request);
                case "ajax_add_documentopenhistory.php":
                    if (Find("document", q["docid"]) == null)
                    {
                        return "failed~Unknown document.";
                    }
                    records.Add(new[] { "opened", q["docid"], q["uid"], DateTime.Now.ToString("s") });
                    return "success";
                case "ajax_get_communicationhistoryByMatterid.php":
                    return string.Concat(Of("folder").Where(f => f[2] == q["matterid"]).Select(f => f[1] + "~" + f[3] + "|"));
                case "ajax_add_folder.php":
                    if (Find("matter", q["matterid"]) == null)
                    {
                        return "failed~Unknown matter.";
                    }
                    string folderID = NewID("folder");
                    records.Add(new[] { "folder", folderID, q["matterid"], q["foldername"] });
                    return "success~" + folderID;
                case "ajax_update_folderByFolderID.php":
                    if (folder == null)
                    {
                        return "failed~The folder does not exist.";
                    }
                    folder[3] = q["foldername"];
                    return "success~Folder updated.";
                case "ajax_delete_folderByFolderID.php":
                    if (folder == null)
                    {
                        return "failed~The folder does not exist.";
                    }
                    records.Remove(folder);
                    return "success~Folder deleted.";
            }
            return "failed~Unknown request.";
        }

        /// <summary>
        /// Keeps every file part of the multipart body in uploads/, as one new document of the
        /// matter, client, category and user that the query names.
        /// </summary>
        static string Upload(HttpListenerRequest request)
        {
            NameValueCollection q = request.QueryString;
            if (Find("matter", q["property_id"]) == null)
            {
                return "failed~Unknown matter.";
            }
            if (Find("client", q["client_id"]) == null)
            {
                return "failed~Unknown client.";
            }
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            string boundary = "--" + Regex.Match(request.ContentType, "boundary=(.+)").Groups[1].Value;
            string docID = NewID("document");
            Directory.CreateDirectory("uploads");
            foreach (string part in latin1.GetString(body.ToArray()).Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                Match fileName = Regex.Match(headerEnd < 0 ? "" : part.Substring(0, headerEnd), "filename=\"([^\"]*)\"");
                if (fileName.Success)
                {
                    string name = fileName.Groups[1].Value;
                    string path = Path.Combine("uploads", docID + "-" + name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1));
                    string content = part.Substring(headerEnd + 4);
                    File.WriteAllBytes(path, latin1.GetBytes(content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content));
                    records.Add(new[] { "document", docID, q["property_id"], q["client_id"], q["templateCategoryid"], q["userid"], path });
                }
            }
            return Find("document", docID) == null ? "failed~No file was sent." : "success~" + docID;
        }
    }
}
