using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SWVersion
{
    public class SWVersion
    {
        int majorVer = 0;
        int mediumVer = 0;
        int minorVer = 0;
        bool is_valid = false;
        string version = "";
        string version_complete = "";

        /// <summary>
        /// Leaves every field at its initializer: all parts 0, not valid, and empty strings.
        /// </summary>
        public SWVersion()
        {

        }

        /// <summary>
        /// Resets the parts and validity, then parses major, medium and minor in that order,
        /// stopping at the first failure with is_valid false. Parts parsed before the failure keep
        /// their values and the failed part is 0, so "2", "x", "5" gives major 2, medium 0, minor 0
        /// and an invalid version.
        /// </summary>
        private void LoadVersion(string majorVer_txt, string mediumVer_txt,
            string minorVer_txt)
        {
            majorVer = 0;
            mediumVer = 0;
            minorVer = 0;
            is_valid = false;
            if (!int.TryParse(majorVer_txt,out majorVer))
            {
                return;
            }
            if (!int.TryParse(mediumVer_txt, out mediumVer))
            {
                return;
            }
            if (!int.TryParse(minorVer_txt, out minorVer))
            {
                return;
            }
            is_valid = true;
        }

        public SWVersion(string _version)
        {
            version_complete = _version;
            version = _version;
            // Empty strings fail to parse, so this sets all parts to 0 and marks the version
            // invalid. Input without exactly three dot-separated parts keeps that state, while
            // Version still holds the raw input.
            LoadVersion("", "",
                "");

            string[] version_parts = version.Split('.');

            if (version_parts.Length == 3)
            {
                string majorVer_txt = version_parts[0];
                string mediumVer_txt = version_parts[1];
                string minorVer_txt = version_parts[2];

                // Only the first character of the third part is kept, so "1.2.34" gives Version
                // "1.2.3" and minor 3. Version_Complete keeps the raw text.
                if (minorVer_txt.Length > 1)
                {
                    minorVer_txt = minorVer_txt.Substring(0, 1);
                }

                version = string.Format("{0}.{1}.{2}", majorVer_txt, mediumVer_txt, minorVer_txt);

                LoadVersion(majorVer_txt, mediumVer_txt,
                    minorVer_txt);
            }
           
        }

        /// <summary>
        /// Returns 1 when swv2 is newer, -1 when swv1 is newer and 0 when they are equal, checking
        /// major, then medium, then minor. For example, 1.4.0 against 1.3.9 returns -1 at the
        /// medium check. Validity is not checked, so an invalid version compares with whatever
        /// parts LoadVersion left.
        /// </summary>
        public static int ConfrontaVersioni(SWVersion swv1,  SWVersion swv2)
        {
           

            if (swv2.MajorVer > swv1.MajorVer)
            {
                return 1;
            }
            if (swv1.MajorVer > swv2.MajorVer)
            {
                return -1;
            }
            if (swv2.MediumVer > swv1.MediumVer)
            {
                return 1;
            }
            if (swv1.MediumVer > swv2.MediumVer)
            {
                return -1;
            }
            if (swv2.MinorVer > swv1.MinorVer)
            {
                return 1;
            }
            if (swv1.MinorVer > swv2.MinorVer)
            {
                return -1;
            }
            
            return 0;
        }
        public static int ConfrontaVersioni(string versione1, string versione2)
        {
            SWVersion swv1 = new SWVersion(versione1);
            SWVersion swv2 = new SWVersion(versione2);
            return SWVersion.ConfrontaVersioni(swv1, swv2);
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public string Version_Complete
        {
            get
            {
                return version_complete;
            }
            set
            {
                version_complete = value;
            }
        }

        public bool IS_Valid
        {
            get
            {
                return is_valid;
            }
            set
            {
                is_valid = value;
            }
        }

        public int MajorVer
        {
            get
            {
                return majorVer;
            }
            set
            {
                majorVer = value;
            }
        }

        public int MediumVer
        {
            get
            {
                return mediumVer;
            }
            set
            {
                mediumVer = value;
            }
        }
        public int MinorVer
        {
            get
            {
                return minorVer;
            }
            set
            {
                minorVer = value;
            }
        }

        /// <summary>
        /// Built from the integer parts, so it can differ from Version: for example, "01.2.3" gives
        /// "1.2.3".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}", MajorVer, MediumVer, MinorVer);
        }

        /// <summary>
        /// A missing file yields the parameterless instance. Lines are joined with no separator, so
        /// the lines "1.2" and ".3" parse as 1.2.3. A read error empties the text, which gives an
        /// invalid version.
        /// </summary>
        public static SWVersion GetSWVersion(string version_sw_file)
        {
            if (!File.Exists(version_sw_file))
            {
                return new SWVersion();
            }
            string ver = "";
            try
            {
                using (StreamReader sr = new StreamReader(version_sw_file))
                {
                    while (sr.Peek() >= 0)
                    {
                        string str = sr.ReadLine();
                        if (str.StartsWith("9.9.9.9"))
                        {
                            continue;
                        }
                        ver = ver + str;
                    }
                }
            }
            catch
            {
                ver = "";
            }

            return new SWVersion(ver);
        }

        /// <summary>
        /// A line adds to the result only when it is all digits; on any other line the failed regex
        /// match has an empty Value and adds nothing. The digits are joined, so the lines "12" and
        /// "3" give 123. The method returns 0 when any line starts with "." or, in any case, with
        /// "a-". It also returns 0 for a missing file, for no digits, for a value beyond int range
        /// and for a read error.
        /// </summary>
        public static int GetBetaVersion(string version_sw_beta_file)
        {
            if (!File.Exists(version_sw_beta_file))
            {
                return 0;
            }

            int beta_version = 0;

            try
            {
                string rev = "";
                using (StreamReader sr = new StreamReader(version_sw_beta_file))
                {
                    while (sr.Peek() >= 0)
                    {
                        string str = sr.ReadLine();

                        if (str.StartsWith("."))
                        {
                            return 0;
                        }

                        if (str.ToLower().StartsWith("a-"))
                        {
                            return 0;
                        }

                        Regex rr = new Regex(@"^\d+$");
                        Match m = rr.Match(str);

                        rev = rev + m.Value;
                    }
                }

                if (!int.TryParse(rev, out beta_version))
                {
                    beta_version = 0;
                }
            }
            catch
            {
                beta_version = 0;
            }



            return beta_version;
        }

        /// <summary>
        /// Lines starting with "a-" in any case add the text after those two characters, joined in
        /// order, so "A-4" then "a-2" gives 42. Other lines are ignored, and a line starting with
        /// "." returns 0 at once. Empty, non-numeric or overflowing text parses to 0.
        /// </summary>
        public static int GetAlfaVersion(string version_sw_beta_file)
        {
            if (!File.Exists(version_sw_beta_file))
            {
                return 0;
            }

            string alfa_versions_list = "";

            try
            {
                using (StreamReader sr = new StreamReader(version_sw_beta_file))
                {
                    while (sr.Peek() >= 0)
                    {
                        string str = sr.ReadLine();

                        if (str.StartsWith("."))
                        {
                            return 0;
                        }

                        if (str.ToLower().StartsWith("a-"))
                        {
                            alfa_versions_list = alfa_versions_list + str.Substring(2);
                        }
                    }
                }

                int alfa_version = 0;
                if (!int.TryParse(alfa_versions_list, out alfa_version))
                {
                    alfa_version = 0;
                }

                return alfa_version;
            }
            catch
            {
                return 0;
            }
        }
    }
}
