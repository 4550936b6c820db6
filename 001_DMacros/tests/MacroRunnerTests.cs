/*
 * xUnit tests that check the command lists built by the MacroMaker methods and play them through
 * MacroRunner against a local PageServer. xUnit makes a new instance for each test, so the
 * constructor gives every test two served pages and its own temporary folder. Dispose stops the
 * server and deletes that folder with its contents. The tests cover direct playback, playback
 * through the server acting as a proxy, a script played from a file path, several macros on one
 * runner until Close, screenshot injection, and the messages for empty and failing input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DMacros;
using TestPages;
using Xunit;

namespace DMacros.Tests
{
    public class MacroRunnerTests : IDisposable
    {
        private const string Html = "<html><body><h1>Page one</h1></body></html>";
        private readonly PageServer server = new PageServer();
        /// <summary>
        /// The space in the name makes the folder exercise the &lt;SP&gt; replacement used in
        /// SAVEAS commands below, and the GUID keeps test instances from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dmacros tests " + Guid.NewGuid().ToString("N"));

        public MacroRunnerTests()
        {
            server.Pages["/one"] = Html;
            server.Pages["/two"] = "<html><body>Page two</body></html>";
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MakersBuildOneCommandALine()
        {
            List<string> all = MacroMaker.Make_Extract_All("http://shop.test/a");
            Assert.Equal(8, all.Count);
            Assert.Equal("VERSION BUILD=4000216", all[0]);
            Assert.Equal("URL GOTO=http://shop.test/a", all[6]);
            Assert.Equal("TAG POS=1 TYPE=HTML ATTR=* EXTRACT=HTM", all[7]);

            List<string> gplus = MacroMaker.Make_Extract_All_GPlus("http://shop.test/a", 3, 2);
            Assert.Equal(18, gplus.Count);
            Assert.Equal("TAB T=1", gplus[8]);
            Assert.Equal("URL GOTO=http://shop.test/a", gplus[9]);
            Assert.Equal(new[] { "TAG POS=4 TYPE=SPAN ATTR=TXT:More", "WAIT SECONDS=2" }, gplus.GetRange(11, 2));
            Assert.Equal("TAG POS=1 TYPE=HTML ATTR=* EXTRACT=HTM", gplus[17]);

            List<string> yahoo = MacroMaker.Make_Extract_All_YahooLocal("http://shop.test/a", 3, 0);
            Assert.Equal(15, yahoo.Count);
            Assert.Equal("WAIT SECONDS=0", yahoo[10]);
            Assert.Equal(new[] { "TAG POS=1 TYPE=EM ATTR=TXT:Load<SP>More", "TAG POS=1 TYPE=EM ATTR=TXT:Load<SP>More" }, yahoo.GetRange(11, 2));
        }

        [Fact]
        public void PlayReturnsTheExtractedHtml()
        {
            string extracted = null;
            string message;
            Assert.True(new MacroRunner().RunMacro(MacroMaker.Make_Extract_All(server.Url("/one")), ref extracted, out message));
            Assert.Equal("OK", message);
            Assert.Equal(Html, extracted);
        }

        [Fact]
        public void PlayGoesThroughTheProxy()
        {
            string extracted = null;
            string message;
            // The proxy is the PageServer itself: the request reaches its port with an absolute
            // target, the server resolves the path /one from it, and so Requests holds the full
            // GET line.
            Uri proxy = new Uri(server.Url(""));
            Assert.True(new MacroRunner().RunMacro(MacroMaker.Make_Extract_All("http://shop.test/one"), proxy, ref extracted, out message), message);
            Assert.Equal(Html, extracted);
            Assert.Contains("GET http://shop.test/one HTTP/1.1", server.Requests);
        }

        [Fact]
        public void ScriptFileIsPlayedByPath()
        {
            string script = Path.Combine(folder, "save.iim");
            // The script has a comment line starting with an apostrophe, a navigation, and a
            // SAVEAS whose folder spaces are written as <SP>. The saved file therefore shows that
            // the script was played from disk.
            File.WriteAllLines(script, new[] { "' saves a page", "URL GOTO=" + server.Url("/one"), "SAVEAS TYPE=HTM FOLDER=" + folder.Replace(" ", "<SP>") + " FILE=saved.htm" });

            Assert.True(new MacroRunner().RunMacro(new Uri(script)));
            Assert.Equal(Html, File.ReadAllText(Path.Combine(folder, "saved.htm")));
            // A path to a script file that does not exist makes RunMacro return false instead of
            // throwing.
            Assert.False(new MacroRunner().RunMacro(new Uri(Path.Combine(folder, "missing.iim"))));
        }

        [Fact]
        public void MultipleMacrosPlayOnOneInstanceUntilClosed()
        {
            MacroRunner runner = new MacroRunner();
            string first = null, second = null;
            string message;
            // The later RunMultipleMacros calls, with an empty string as second argument, are
            // expected to share one instance until Close, and each ref output holds only its own
            // page.
            Assert.True(runner.RunMacro(MacroMaker.Make_Extract_All(server.Url("/two")))); //closes its instance
            Assert.True(runner.RunMultipleMacros(MacroMaker.Make_Extract_All(server.Url("/one")), string.Empty, ref first, out message), message);
            Assert.True(runner.RunMultipleMacros(MacroMaker.Make_Extract_All(server.Url("/two")), string.Empty, ref second, out message));
            runner.Close();

            Assert.Equal(Html, first);
            Assert.Equal("<html><body>Page two</body></html>", second);
        }

        [Fact]
        public void ScreenshotsAreInjectedInScriptOrderAndWritten()
        {
            MacroRunner runner = new MacroRunner() { ScreenshotFolder = folder, Screenshots = MacroRunner.ScreenshotKinds.Url | MacroRunner.ScreenshotKinds.End };
            List<string> commands = MacroMaker.Make_Extract_All(server.Url("/one"));

            // With Url and End set, two SAVEAS TYPE=PNG lines join the eight commands: one right
            // after the URL line at index 6, one at the very end, numbered in script order.
            List<string> prepared = runner.PrepareScreenshots(commands);
            Assert.Equal(10, prepared.Count);
            Assert.StartsWith("SAVEAS TYPE=PNG FOLDER=" + folder.Replace(" ", "<SP>") + " FILE=", prepared[7]);
            Assert.EndsWith("_1_URL.png", prepared[7]);
            Assert.EndsWith("_2_END.png", prepared[9]);

            string extracted = null;
            string message;
            Assert.True(runner.RunMacro(commands, ref extracted, out message), message);
            // Directory.GetFiles gives no order, so the names are sorted and _1_URL is expected
            // before _2_END.
            string[] shots = Directory.GetFiles(folder, "*.png");
            Array.Sort(shots);
            Assert.Equal(2, shots.Length);
            Assert.EndsWith("_1_URL.png", shots[0]);
            Assert.EndsWith("_2_END.png", shots[1]);
        }

        [Fact]
        public void EmptyCommandListIsRefused()
        {
            string message;
            Assert.False(new MacroRunner().RunMacro(new List<string>(), out message));
            Assert.Equal("No iMacro Commands were provided!", message);
        }

        [Fact]
        public void FailedPlayGivesTheStatusMessage()
        {
            string message;
            // A path the server has no page for gets a 404, which the test expects to fail the
            // play with the status prefix.
            Assert.False(new MacroRunner().RunMacro(new List<string>() { "URL GOTO=" + server.Url("/missing") }, out message));
            Assert.StartsWith("iMacroStatus: sMacroError Message: ", message);
        }
    }
}
