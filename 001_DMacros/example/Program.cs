/*
 * Command-line tool that builds the extract-all commands for the URL in args[0] and runs them
 * through MacroRunner, using args[1] as the proxy when it is given. It prints the status message
 * and then the extracted HTML.
 */
using System;
using System.Collections.Generic;
using DMacros;

namespace DMacrosExample
{
    /// <summary>
    /// Extracts the HTML of a page: DMacrosExample.exe url [proxyAddress]
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: DMacrosExample.exe url [proxyAddress]");
                // Exit codes: 2 when no URL is given, 1 when RunMacro returns false, 0 otherwise.
                return 2;
            }

            List<string> commands = MacroMaker.Make_Extract_All(args[0]);
            Uri proxyAddress = args.Length > 1 ? new Uri(args[1]) : null;

            string extractedData = string.Empty;
            string statusMessage;
            bool played = new MacroRunner().RunMacro(commands, proxyAddress, ref extractedData, out statusMessage);

            Console.WriteLine(statusMessage);
            Console.WriteLine(extractedData);
            return played ? 0 : 1;
        }
    }
}
