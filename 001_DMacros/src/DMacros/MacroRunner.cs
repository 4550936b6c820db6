/*
 * Drives an iMacros App over COM. Every public RunMacro and RunMultipleMacros overload ends in the
 * private RunMacro, which opens or reuses an App and prepends an optional PROXY line. It then
 * passes the commands through PrepareScreenshots to add SAVEAS lines, plays the joined script and
 * splits the extracted text at [EXTRACT]. RunMacro overloads ask for a fresh App and close it when
 * they finish. RunMultipleMacros overloads reuse m_app across calls and leave it open, so a series
 * ends with Close. Errors during a run are caught and reported as false plus a status message
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using iMacros;

namespace DMacros
{
    public class MacroRunner
    {
        /// <summary>
        /// Flag values combine with | and are tested with &amp; in PrepareScreenshots; each named
        /// kind except None switches on one injection pass there.
        /// </summary>
        [Flags]
        public enum ScreenshotKinds : int
        {
            //Values must be powers of 2 in order to use flags
            None = 0x0,
            Start = 0x1,
            End = 0x2,
            Url = 0x4,
            Extract = 0x10,
            SaveAs = 0x20,
            Tag = 0x40,
            /// <summary>
            /// All is the union of the six named kinds: 0x1|0x2|0x4 = 0x7 plus 0x10|0x20|0x40 =
            /// 0x70 gives 0x77.
            /// </summary>
            All = 0x77,
        }

        /// <summary>
        /// None, the constructor's default, makes PrepareScreenshots return the command list
        /// untouched.
        /// </summary>
        public MacroRunner.ScreenshotKinds Screenshots { get; set; }

        /// <summary>
        /// Written into the FOLDER parameter of each injected SAVEAS line, with spaces replaced by
        /// &lt;SP&gt;; the default "*" is passed through unchanged.
        /// </summary>
        public string ScreenshotFolder { get; set; }

        /// <summary>
        /// Held between calls only on the RunMultipleMacros path; RunMacro overloads replace it
        /// with a new App and Close sets it back to null.
        /// </summary>
        private App m_app; //iMacro Object if we are to reuse this instance

        /// <summary>
        /// Separator used to take a command's first word, which the injection passes compare
        /// against URL, TAG and SAVEAS.
        /// </summary>
        private static readonly char SPC = char.Parse(" ");
        private static readonly string SQ = "'";
        /// <summary>
        /// Marker placed between a command and its injected screenshot line. Its presence tells
        /// later passes that a line already has a screenshot, and it is split into separate lines
        /// once all passes finish.
        /// </summary>
        private static readonly string EOL = "[EOL]";
        /// <summary>
        /// Placeholder in generated file names, replaced by the running screenshot number after the
        /// split.
        /// </summary>
        private static readonly string LNUM = "[LNUM]";
        /// <summary>
        /// Split() with no arguments splits on whitespace, so this holds just the marker as a
        /// one-element separator list for string.Split.
        /// </summary>
        private static readonly string[] arrEOL = EOL.Split();
        private static readonly string[] arrLNUM = LNUM.Split();

        //Status returned from iMacros
        private Status m_status = Status.sOk;

        /// <summary>
        /// makes sure that iimClose is called only once.
        /// </summary>
        private bool closed = true;

        /// <summary>
        /// With screenshots off, a plain run plays the commands as given, apart from an optional
        /// PROXY line.
        /// </summary>
        public MacroRunner()
        {
            ScreenshotFolder = "*";
            Screenshots = ScreenshotKinds.None;
        }

        /// <summary>
        /// Plays the specified iMacro script and ignores errors bubbling up.
        /// </summary>
        /// <param name="iMacroPath">the path to an iMacro script</param>
        public bool RunMacro(Uri iMacroPath)
        {
            return RunMacro(iMacroPath, null);
        }

        /// <summary>
        /// Plays the specified iMacro script using the specified proxy address and ignores errors bubbling up.
        /// </summary>
        /// <param name="iMacroPath">the path to an iMacro script</param>
        /// <param name="proxyAddress">the address of the proxy to use when making a web request through iMacros</param>
        public bool RunMacro(Uri iMacroPath, Uri proxyAddress)
        {
            string s;
            string[] res = new string[1];
            List<string> lines;
            try
            {
                // LocalPath turns a file URI into a filesystem path; any read error, such as a
                // missing file, becomes false with no status message available to the caller.
                lines = new List<string>(File.ReadAllLines(iMacroPath.LocalPath));
            }
            catch (Exception)
            {
                return false;
            }
            return RunMacro(lines, string.Empty, false, proxyAddress, ref res, out s);
        }

        public bool RunMacro(List<string> iMacroCommands)
        {
            string s;
            string[] res = new string[1];
            return RunMacro(iMacroCommands, string.Empty, false, ref res, out s);
        }

        public bool RunMacro(List<string> iMacroCommands, out string statusMessage)
        {
            string[] res = new string[1];
            return RunMacro(iMacroCommands, string.Empty, false, null, ref res, out statusMessage);
        }

        public bool RunMacro(List<string> iMacroCommands, Uri proxyAddress, out string statusMessage)
        {
            string[] res = new string[1];
            return RunMacro(iMacroCommands, string.Empty, false, proxyAddress, ref res, out statusMessage);
        }

        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine)
        {
            return RunMacro(iMacroCommands, null, iMacrosCmdLine);
        }

        public bool RunMacro(List<string> iMacroCommands, Uri proxyAddress, string iMacrosCmdLine)
        {
            string s;
            string[] res = new string[1];
            return RunMacro(iMacroCommands, iMacrosCmdLine, false, proxyAddress, ref res, out s);
        }

        public bool RunMacro(List<string> iMacroCommands, ref string extractedData, out string statusMessage)
        {
            string[] results = new string[1];
            bool r = RunMacro(iMacroCommands, string.Empty, true, ref results, out statusMessage);
            // Flattens the split results back into one string. Null, empty or a null first entry
            // gives "", a single entry is returned as is, and {"a","b"} becomes "a[EXTRACT]b".
            extractedData = results == null || results.Length == 0 || results[0] == null ? string.Empty : results.Length == 1 ? results[0] : string.Join("[EXTRACT]", results);

            return r;
        }

        public bool RunMacro(List<string> iMacroCommands, Uri proxyAddress, ref string extractedData, out string statusMessage)
        {
            string[] results = new string[1];
            bool r = RunMacro(iMacroCommands, string.Empty, true, proxyAddress, ref results, out statusMessage);
            extractedData = results == null || results.Length == 0 || results[0] == null ? string.Empty : results.Length == 1 ? results[0] : string.Join("[EXTRACT]", results);

            return r;
        }

        public bool RunMacro(List<string> iMacroCommands, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(iMacroCommands, string.Empty, true, ref extractedData, out statusMessage);
        }

        /// <summary>
        /// Runs the macro with the specified proxy and returns any extracted data lines found.
        /// Extractions are delimited with [EXTRACT]
        /// </summary>       
        public bool RunMacro(List<string> iMacroCommands, Uri proxyAddress, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(iMacroCommands, string.Empty, true, proxyAddress, ref extractedData, out statusMessage);
        }

        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(iMacroCommands, iMacrosCmdLine, true, ref extractedData, out statusMessage);
        }

        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, Uri proxyAddress, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(iMacroCommands, iMacrosCmdLine, true, proxyAddress, ref extractedData, out statusMessage);
        }

        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, ref string extractedData, out string statusMessage)
        {
            string[] res = new string[1];
            bool r = RunMacro(iMacroCommands, iMacrosCmdLine, true, ref res, out statusMessage);
            extractedData = res == null || res.Length == 0 || res[0] == null ? string.Empty : res.Length == 1 ? res[0] : string.Join("[EXTRACT]", res);

            return r;
        }

        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, Uri proxyAddress, ref string extractedData, out string statusMessage)
        {
            string[] res = new string[1];
            bool r = RunMacro(iMacroCommands, iMacrosCmdLine, true, proxyAddress, ref res, out statusMessage);
            extractedData = res == null || res.Length == 0 || res[0] == null ? string.Empty : res.Length == 1 ? res[0] : string.Join("[EXTRACT]", res);

            return r;
        }

        /// <summary>
        /// Actually runs the macro
        /// </summary>
        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, bool returnExtractedData, ref string[] extractedData, out string statusMessage)
        {
            // Every public RunMacro overload ends here or in the next method, which ask the
            // private RunMacro for a new App and have it closed in its finally block.
            return RunMacro(true, true, iMacroCommands, iMacrosCmdLine, null, returnExtractedData, ref extractedData, out statusMessage);
        }

        /// <summary>
        /// Actually runs the macro
        /// </summary>
        public bool RunMacro(List<string> iMacroCommands, string iMacrosCmdLine, bool returnExtractedData, Uri proxyAddress, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(true, true, iMacroCommands, iMacrosCmdLine, proxyAddress, returnExtractedData, ref extractedData, out statusMessage);
        }

        /// <summary>
        /// Like RunMacro, but reuses the App still open from an earlier call and leaves it open
        /// afterwards, so a series of calls shares one browser until Close.
        /// </summary>
        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, ref string extractedData, out string statusMessage)
        {
            string[] results = new string[1];
            var r = RunMultipleMacros(iMacroCommands, iMacrosCmdLine, true, ref results, out statusMessage);
            extractedData = results == null || results.Length == 0 || results[0] == null ? string.Empty : results.Length == 1 ? results[0] : string.Join("[EXTRACT]", results);

            return r;
        }

        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, Uri proxyAddress, ref string extractedData, out string statusMessage)
        {
            string[] results = new string[1];
            var r = RunMultipleMacros(iMacroCommands, iMacrosCmdLine, proxyAddress, true, ref results, out statusMessage);
            extractedData = results == null || results.Length == 0 || results[0] == null ? string.Empty : results.Length == 1 ? results[0] : string.Join("[EXTRACT]", results);            

            return r;
        }

        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(false, false, iMacroCommands, iMacrosCmdLine, null, true, ref extractedData, out statusMessage);
        }

        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, Uri proxyAddress, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(false, false, iMacroCommands, iMacrosCmdLine, proxyAddress, true, ref extractedData, out statusMessage);
        }

        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, bool returnExtractedData, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(false, false, iMacroCommands, iMacrosCmdLine, null, returnExtractedData, ref extractedData, out statusMessage);
        }

        public bool RunMultipleMacros(List<string> iMacroCommands, string iMacrosCmdLine, Uri proxyAddress, bool returnExtractedData, ref string[] extractedData, out string statusMessage)
        {
            return RunMacro(false, false, iMacroCommands, iMacrosCmdLine, proxyAddress, returnExtractedData, ref extractedData, out statusMessage);
        }

        /// <summary>
        /// Each failure, whether invalid input, a bad open or a bad play status, is thrown as an
        /// Exception inside the try. The catch turns it into false, with the message in
        /// statusMessage.
        /// </summary>
        private bool RunMacro(bool newInstance, bool closeInstance, List<string> iMacroCommands, string iMacrosCmdLine,
        Uri proxyAddress, bool returnExtractedData, ref string[] extractedData, out string statusMessage)
        {
            bool retVal = true;
            statusMessage = "OK";

            try
            {
                // Null or empty input fails before any App is created; the finally block still
                // calls Close when closeInstance is set.
                if (iMacroCommands == null || iMacroCommands.Count == 0)
                {
                    retVal = false;
                    throw new Exception("No iMacro Commands were provided!");
                }

                // With newInstance false, an App left open by an earlier call is reused; if none
                // exists, one is created anyway.
                if (m_app == null || newInstance)
                {
                    m_status = Status.sOk;

                    // Any earlier App is closed before it is replaced.
                    Close();
                    // The Close above drops any earlier App, so only one is held; closed becomes
                    // false so that Close will shut this new one.
                    m_app = new App();
                    closed = false;

                    // The command-line string is handed to iimOpen unchanged, and the true
                    // argument asks for a new browser.
                    m_status = m_app.iimOpen(iMacrosCmdLine, true);

                    if (m_status != Status.sOk)
                    {
                        retVal = false;
                        throw new Exception(string.Format("iMacroStatus: {0} Message: {1}", m_status.ToString(), m_app.iimGetLastError()));
                    }
                }

                // Insert changes the caller's own list object, so the PROXY line is still at its
                // top after the call returns.
                if (proxyAddress != null && proxyAddress.OriginalString != null && proxyAddress.OriginalString.Length > 0)
                {
                    iMacroCommands.Insert(0, string.Format("PROXY ADDRESS={0}", proxyAddress.OriginalString));
                }

                //Inject our screenshots into the macro script that will be played
                iMacroCommands = PrepareScreenshots(iMacroCommands);

                // The list, now including any injected SAVEAS lines, is joined into one script
                // with the platform newline between commands.
                m_status = m_app.iimPlayCode(string.Join(Environment.NewLine, iMacroCommands.ToArray()));

                if (m_status != Status.sOk)
                {
                    retVal = false;
                    throw new Exception(string.Format("iMacroStatus: {0} Message: {1}", m_status.ToString(), m_app.iimGetLastError()));
                }

                string results = string.Empty;
                string[] separator = null;

                // When extraction is not requested, extractedData keeps whatever array the caller
                // passed in.
                if (returnExtractedData)
                {
                    results = m_app.iimGetLastExtract();
                    separator = new string[] { "[EXTRACT]" };
                    // RemoveEmptyEntries means "a[EXTRACT][EXTRACT]b" gives {"a","b"}; null or
                    // empty text gives an empty array.
                    extractedData = results == null || results.Length == 0 ? new string[0] : results.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                }

                if (m_status != Status.sOk)
                {
                    retVal = false;
                    throw new Exception(string.Format("iMacroStatus: {0} Message: {1}", m_status.ToString(), m_app.iimGetLastError()));
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                statusMessage = ex.Message;
            }
            finally
            {
                // Runs on success and failure alike; RunMacro overloads pass true here, while
                // RunMultipleMacros overloads pass false to keep the App.
                if (closeInstance)
                {
                    Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds the specific screenshot line for injection before or after specific commands.
        /// </summary>
        private string MakeScreenshotLine(string uniqueRunIdentifier, string lineStart, string type, string extension)
        {
            // Spaces become <SP>, the same token MacroMaker uses in Load<SP>More, so the folder
            // stays a single FOLDER value.
            string folder = ScreenshotFolder.Replace(" ", "<SP>");
            // For id 123, line start URL and PNG this yields FILE=123_[LNUM]_URL.png; [LNUM] is
            // numbered later in PrepareScreenshots.
            return "SAVEAS TYPE=" + type + " FOLDER=" + folder + " FILE=" + uniqueRunIdentifier + "_" + LNUM + "_" + lineStart + extension;
        }

        /// <summary>
        /// Prepares the iMacro commands by injecting screenshot savepoints in the provided iMacro Commands.
        /// </summary>
        public List<string> PrepareScreenshots(List<string> iMacroCommands)
        {
            // Works on an array copy of the commands. Each enabled pass appends [EOL] plus a
            // SAVEAS line to matching commands, then all commands are split at [EOL] and the
            // [LNUM] placeholders are numbered in order. Every pass but Start skips commands
            // already holding [EOL], and Start runs first and marks one line, so each command gets
            // at most one screenshot.
            string lastLineStart = string.Empty;
            // One tick count per call is shared by every file name in this script; the running
            // number keeps the names apart.
            string timeNow = DateTime.UtcNow.Ticks.ToString();
            string[] tokens = iMacroCommands.ToArray();
            List<string> list = new List<string>(iMacroCommands.Count);

            // A missing setting is null and, like any value other than PNG or BMP, falls to the
            // PNG default.
            string type = ConfigurationManager.AppSettings["ScreenshotType"];
            string extension = string.Empty;
            switch (type)
            {
                case "PNG":
                    extension = ".png";
                    break;

                case "BMP":
                    extension = ".bmp";
                    break;

                default:
                    type = "PNG";
                    extension = ".png";
                    break;
            }

            // With no kinds selected, the caller's own list object is returned rather than a copy.
            if (Screenshots == ScreenshotKinds.None)
            {
                return iMacroCommands;
            }

            try
            {
                #region Start

                //Add to a few different commands if we want to make sure we capture everything in iMacros
                if ((Screenshots & ScreenshotKinds.Start) == ScreenshotKinds.Start)
                {
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].Length > 0)
                        {
                            // Only the text before the first space counts, so "URL GOTO=x" yields
                            // URL; a first word containing a quote, as on a ' comment line, never
                            // matches.
                            lastLineStart = tokens[i].Split(SPC)[0];

                            if (lastLineStart.IndexOf(SQ) == -1 && lastLineStart.Equals("URL"))
                            {
                                tokens[i] = tokens[i] + EOL + MakeScreenshotLine(timeNow, lastLineStart, type, extension);
                                // Start marks only the first URL command, hence the break; the Url
                                // pass then skips it because it now holds [EOL].
                                break;
                            }
                        }
                    } //end command where we can start capturing
                } //end append Start

                #endregion Start

                #region Url

                if ((Screenshots & ScreenshotKinds.Url) == ScreenshotKinds.Url)
                {
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].Length > 0)
                        {
                            lastLineStart = tokens[i].Split(SPC)[0];

                            // Every remaining URL command gets its own screenshot.
                            if (lastLineStart.IndexOf(SQ) == -1 && lastLineStart.Equals("URL") && !tokens[i].Contains(EOL))
                            {
                                tokens[i] = tokens[i] + EOL + MakeScreenshotLine(timeNow, lastLineStart, type, extension);
                            }
                        }
                    } //end command where we can start capturing
                } //end append Url

                #endregion Url

                #region Extract

                if ((Screenshots & ScreenshotKinds.Extract) == ScreenshotKinds.Extract)
                {
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].Length > 0)
                        {
                            lastLineStart = tokens[i].Split(SPC)[0];
                            if (lastLineStart.IndexOf(SQ) == -1 && lastLineStart.Equals("TAG")) //<-- Tag should surround Saveas
                            {
                                // Upper-casing makes the test case-insensitive, so it matches a
                                // TAG with EXTRACT= as well as one naming !EXTRACT.
                                if (tokens[i].ToUpper().Contains("!EXTRACT") || tokens[i].ToUpper().Contains("EXTRACT="))
                                {
                                    if (!tokens[i].Contains(EOL))
                                    {
                                        tokens[i] = tokens[i] + EOL + MakeScreenshotLine(timeNow, lastLineStart, type, extension);
                                    }
                                }
                            }
                        }
                    } //end command where we can start capturing
                } //end append Extract

                #endregion Extract

                #region SaveAs

                if ((Screenshots & ScreenshotKinds.SaveAs) == ScreenshotKinds.SaveAs)
                {
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].Length > 0)
                        {
                            lastLineStart = tokens[i].Split(SPC)[0];

                            if (lastLineStart.IndexOf(SQ) == -1 && lastLineStart.Equals("SAVEAS") && !tokens[i].Contains(EOL))
                            {
                                tokens[i] = tokens[i] + EOL + MakeScreenshotLine(timeNow, lastLineStart, type, extension);
                            }
                        }
                    } //end command
                } //end append SaveAs

                #endregion SaveAs

                #region Tag

                if ((Screenshots & ScreenshotKinds.Tag) == ScreenshotKinds.Tag)
                {
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].Length > 0)
                        {
                            lastLineStart = tokens[i].Split(SPC)[0];

                            // With Extract also set, each TAG line still gets exactly one
                            // screenshot, because lines Extract already marked are skipped here.
                            if (lastLineStart.IndexOf(SQ) == -1 && lastLineStart.Equals("TAG") && !tokens[i].Contains(EOL))
                            {
                                tokens[i] = tokens[i] + EOL + MakeScreenshotLine(timeNow, lastLineStart, type, extension);
                            }
                        }
                    } //end command       
                } //end append Tag

                #endregion Tag

                #region End

                //we could simply get the count of eols, but that assumes that each instruction does take up a single line, which is not guaranteed.
                if ((Screenshots & ScreenshotKinds.End) == ScreenshotKinds.End)
                {
                    // Walks back from the last command over lines starting with a quote, stopping
                    // at an empty line or at index 0. An empty list makes the index -1, which
                    // throws and is handled by the catch below.
                    int lastIndexLine = tokens.Length - 1;
                    while (tokens[lastIndexLine].Length > 0 && (tokens[lastIndexLine].StartsWith(SQ) && lastIndexLine > 0))
                    {
                        lastIndexLine--;
                    }
                    // If another pass already gave the last command a screenshot, no END one is
                    // added; otherwise the file name carries END instead of the command word.
                    if (!tokens[lastIndexLine].Contains(EOL))
                    {
                        lastLineStart = tokens[lastIndexLine].Split(SPC)[0];
                        tokens[lastIndexLine] = tokens[lastIndexLine] + EOL + MakeScreenshotLine(timeNow, "END", type, extension);
                    }
                } //end append End

                #endregion End

                //Make with a list so we can insert items
                lastLineStart = string.Empty;
                List<string> lines = new List<string>();
                for (int i = 0; i < tokens.Length; i++)
                {
                    // Splitting at [EOL] turns each marked command into itself plus its SAVEAS
                    // line. RemoveEmptyEntries drops commands that were empty, and for "" +
                    // "[EOL]SAVEAS..." it keeps only the SAVEAS line.
                    lines.AddRange(tokens[i].Split(arrEOL, StringSplitOptions.RemoveEmptyEntries));
                }

                // Numbers run 1, 2, 3 in final script order across all kinds;
                // FILE=123_[LNUM]_URL.png on the first screenshot becomes FILE=123_1_URL.png.
                int screenshotNumber = 0;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (lines[i].Contains(LNUM))
                    {
                        screenshotNumber++;
                        lines[i] = lines[i].Replace(LNUM, screenshotNumber.ToString());
                    }
                }

                list.AddRange(lines);
            }
            catch (Exception ex)
            {
                // On any error the injection is abandoned. A quote-prefixed line giving the
                // exception type and message is inserted at the top of the caller's list, and that
                // list is returned without screenshots.
                iMacroCommands.Insert(0, string.Format("' MacroRunner Exception while attempting to inject screenshot commands: ({0}) {1}", ex.GetType().Name, ex.Message));
                list = iMacroCommands;
            }

            return list;
        }

        /// <summary>
        /// Closes the macro runner, and the associated iMacros instance
        /// </summary>
        public void Close()
        {
            // closed stops iimClose from being called twice; it is set before iimClose, so a
            // repeated Close, or one before any run, does nothing.
            if (!closed)
            {
                if (m_app != null)
                {
                    closed = true;
                    m_app.iimClose();
                    m_app = null;
                }
            }
        }
    }//end class
}//end namespace
