/*
 * Reads single settings from an ini-style file and reopens and rescans the whole file on every
 * Read call.
 */
namespace lib
{
    class IniFile
    {
        string Path { get; set; }

        public IniFile(string IniPath)
        {
            // The path is fixed to a full path once, relative to the current directory at
            // construction.
            Path = new FileInfo(IniPath).FullName;
        }

        /* value of Key in [Section], or "" where there is none */
        public string Read(string Key, string Section)
        {
            string current = string.Empty;
            foreach (string raw in File.ReadAllLines(Path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                // Section and key names match case-insensitively and the first match wins. A
                // section named again later is still searched. eq > 0 skips lines with no '=' and
                // lines that start with it.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                }
                else if (eq > 0 && current.Equals(Section, StringComparison.OrdinalIgnoreCase) &&
                    line.Substring(0, eq).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }

            return string.Empty;
        }
    }
}
