/*
 * Builds iMacros scripts as lists of command lines, the form MacroRunner's methods accept. Each
 * script opens a URL in the first tab and ends by extracting the full markup of the page's first
 * HTML element. The two review builders start from a shared settings block. Before extracting,
 * they repeat a click on a page's "more" control a given number of times, with an optional wait
 * after each click.
 */
using System.Collections.Generic;

namespace DMacros
{
    public class MacroMaker
    {
        public static List<string> Make_Extract_All(string url)
        {
            List<string> commands = new List<string>(8);
            commands.Add("VERSION BUILD=4000216"); //this should always be added on the first line.
            commands.Add("SET !REPLAYSPEED FAST");
            commands.Add("SET !TIMEOUT 5");
            commands.Add("SET !ERRORIGNORE YES");
            commands.Add("SET !EXTRACT_TEST_POPUP NO");
            commands.Add("TAB T=1");
            commands.Add(string.Format("URL GOTO={0}", url));
            commands.Add("TAG POS=1 TYPE=HTML ATTR=* EXTRACT=HTM");

            return commands;
        }

        public static List<string> Make_Extract_All_GPlus(string url, int loadMoreCount, byte loadWait)
        {
            // The same WAIT line also follows navigation, so it is added even when loadWait is 0;
            // the byte type keeps the wait within 0–255 seconds.
            string loadWaitSeconds = string.Format("WAIT SECONDS={0}", loadWait.ToString());
            List<string> commands = new List<string>(Make_iMacroSettings_Reviews());
            commands.Add(string.Format("URL GOTO={0}", url));
            commands.Add(loadWaitSeconds);

            // For example, loadMoreCount 2 and loadWait 3 give 9 settings + URL + WAIT + 2×(click,
            // WAIT) + extract = 16 lines; a count of 0 or less adds no clicks.
            for (int i = 0; i < loadMoreCount; i++)//Click more
            {
                commands.Add("TAG POS=4 TYPE=SPAN ATTR=TXT:More");
                if (loadWait > 0)
                {
                    commands.Add(loadWaitSeconds);
                }
            }

            // Extracts the full markup of the first HTML element, the same final step as
            // Make_Extract_All.
            commands.Add("TAG POS=1 TYPE=HTML ATTR=* EXTRACT=HTM");

            commands.TrimExcess();

            return commands;
        }

        public static List<string> Make_Extract_All_YahooLocal(string url, int loadMoreCount, byte loadWait)
        {
            string loadWaitSeconds = string.Format("WAIT SECONDS={0}", loadWait.ToString());
            List<string> commands = new List<string>(Make_iMacroSettings_Reviews());
            commands.Add(string.Format("URL GOTO={0}", url));
            commands.Add(loadWaitSeconds);

            for (int i = 0; i < loadMoreCount; i++)//Click more
            {
                // <SP> stands for the space in the visible text "Load More".
                commands.Add("TAG POS=1 TYPE=EM ATTR=TXT:Load<SP>More");
                if (loadWait > 0)
                {
                    commands.Add(loadWaitSeconds);
                }
            }

            commands.Add("TAG POS=1 TYPE=HTML ATTR=* EXTRACT=HTM");

            commands.TrimExcess();

            return commands;
        }

        /// <summary>
        /// Returns a new array on each call, so each caller copies and extends its own settings.
        /// </summary>
        private static string[] Make_iMacroSettings_Reviews()
        {
            string[] commands = new string[9];
            commands[0] = "SET !REPLAYSPEED FAST";
            commands[1] = "SET !TIMEOUT 60";
            commands[2] = "SET !TIMEOUT_MACRO 300";
            commands[3] = "SET !TIMEOUT_STEP 0";
            commands[4] = "SET !ERRORIGNORE YES";
            commands[5] = "SET !EXTRACT_TEST_POPUP NO";
            commands[6] = "SET !WAITPAGECOMPLETE YES";
            commands[7] = "ONERRORDIALOG BUTTON=NO CONTINUE=YES";
            commands[8] = "TAB T=1";

            return commands;
        }
    }//end class
}//end namespace
