// STAND-IN for the iMacros browser: its COM object (iMacros.App, declared in
// 001_DMacros/src/iMacros/IIMlibrary.cs) needs the iMacros browser, a Windows host program, and COM.
// Where there is no COM, DMacros.csproj compiles this managed App in place of IIMlibrary.cs. It plays
// the commands that MacroMaker and MacroRunner write, line by line; there is no renderer, so a
// picture it saves is a blank one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace iMacros
{
    /// <summary>
    /// The statuses this stand-in returns, with the values of IIMlibrary.cs.
    /// </summary>
    public enum Status : int
    {
        sOk = 1, //Script finished succesfully
        sRunnerNotReachable = -6, //iMAcros Browser is not responding
        sMacroError = -100, //One of macro error occurs : "syntax error", "bad parameter", "bad URL" etc.
    }

    public class App
    {
        private readonly List<string> extracts = new List<string>();
        private string lastError = string.Empty;
        private bool open;

        public Status iimOpen(object commandLine = null, bool openNewBrowser = true, int timeout = 30)
        {
            open = true;
            return Status.sOk;
        }

        public Status iimClose(int timeout = 10)
        {
            open = false;
            return Status.sOk;
        }

        public string iimGetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// All extracts of the last play, joined by [EXTRACT].
        /// </summary>
        public string iimGetLastExtract(int index = 0)
        {
            return string.Join("[EXTRACT]", extracts.ToArray());
        }

        public Status iimPlayCode(string code, int timeout = 600)
        {
            extracts.Clear();
            lastError = string.Empty;
            if (!open)
            {
                lastError = "The browser is not open";
                return Status.sRunnerNotReachable;
            }
            bool errorIgnore = false;
            WebProxy proxy = null;
            string page = null;

            string[] lines = code.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("'"))
                {
                    continue; //comment
                }

                string[] words = line.Split(' ');
                try
                {
                    switch (words[0].ToUpperInvariant())
                    {
                        case "VERSION":
                        case "TAB":
                        case "ONERRORDIALOG":
                            break;

                        case "SET":
                            if (words.Length > 2 && words[1] == "!ERRORIGNORE")
                            {
                                errorIgnore = words[2] == "YES";
                            }
                            break;

                        case "PROXY":
                            proxy = new WebProxy(Parameter(words, "ADDRESS"));
                            break;

                        case "URL":
                            page = null;
                            using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
                            {
                                if (proxy != null)
                                {
                                    client.Proxy = proxy;
                                }
                                page = client.DownloadString(Parameter(words, "GOTO"));
                            }
                            break;

                        case "TAG":
                            string extract = Parameter(words, "EXTRACT");
                            if (extract == null)
                            {
                                break; //a click: there is no page to click on
                            }
                            if (extract != "HTM" || Parameter(words, "TYPE") != "HTML" || page == null)
                            {
                                throw new NotSupportedException("Nothing to extract");
                            }
                            extracts.Add(page);
                            break;

                        case "WAIT":
                            Thread.Sleep(int.Parse(Parameter(words, "SECONDS")) * 1000);
                            break;

                        case "SAVEAS":
                            SaveAs(words, page);
                            break;

                        default:
                            throw new NotSupportedException("Unknown command");
                    }
                }
                catch (Exception ex)
                {
                    lastError = string.Format("{0} (line {1}: {2})", ex.Message, i + 1, line);
                    if (!errorIgnore)
                    {
                        return Status.sMacroError;
                    }
                    if (page == null)
                    {
                        //as a browser does, it shows an error page for a page that could not load
                        page = string.Format("<html><body>{0}</body></html>", WebUtility.HtmlEncode(lastError));
                    }
                }
            }

            return Status.sOk;
        }

        /// <summary>
        /// The value of NAME=value in a command line, or null.
        /// </summary>
        private static string Parameter(string[] words, string name)
        {
            foreach (string word in words)
            {
                if (word.StartsWith(name + "="))
                {
                    return word.Substring(name.Length + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Writes FILE into FOLDER (* is the current folder, &lt;SP&gt; a space): a PNG or BMP
        /// picture is blank, any other type holds the page.
        /// </summary>
        private static void SaveAs(string[] words, string page)
        {
            string type = Parameter(words, "TYPE");
            string folder = Parameter(words, "FOLDER").Replace("<SP>", " ");
            string path = Path.Combine(folder == "*" ? Directory.GetCurrentDirectory() : folder, Parameter(words, "FILE").Replace("<SP>", " "));

            if (type == "PNG" || type == "BMP")
            {
                using (Bitmap picture = new Bitmap(1024, 768))
                {
                    picture.Save(path, type == "PNG" ? ImageFormat.Png : ImageFormat.Bmp);
                }
            }
            else
            {
                File.WriteAllText(path, page ?? string.Empty);
            }
        }
    }
}
