/*
 * Command-line demo that parses an installed version from text and reads another from a file, then
 * prints each with its validity and the result of comparing them. When a third argument is given,
 * it also prints the beta and alfa numbers read from that file.
 */
using System;

namespace SWVersion
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: SWVersionExample <installed version> <version file> [<beta file>]");
                // With fewer than two arguments it exits with code 1 and parses nothing.
                return 1;
            }

            SWVersion installed = new SWVersion(args[0]);
            SWVersion available = SWVersion.GetSWVersion(args[1]);

            Console.WriteLine("installed: {0} (valid: {1})", installed, installed.IS_Valid);
            Console.WriteLine("file: {0} (valid: {1})", available, available.IS_Valid);
            Console.WriteLine("ConfrontaVersioni: {0}", SWVersion.ConfrontaVersioni(installed, available));

            if (args.Length > 2)
            {
                Console.WriteLine("beta: {0}", SWVersion.GetBetaVersion(args[2]));
                Console.WriteLine("alfa: {0}", SWVersion.GetAlfaVersion(args[2]));
            }

            return 0;
        }
    }
}
