/*
 * Reads a delimiter-separated list of variable declarations into VarObject entries keyed by name,
 * fills their values from a matching input line, and expands ${...} placeholders in a template.
 * Calls must run in this order: construct TextProcessing with the declarations, call ParseInput so
 * each variable gets a value, then pass the instance to ReplaceVariables. Replacement depends on
 * the placeholder's type: word and decimal values are copied as they are, datetime values are
 * reformatted, ini entries are read from an IniFile and expanded again, and qrcodePNGbase64 text
 * becomes a base64 PNG QR image.
 */
using System.Text.RegularExpressions;
using lib;
using QRCoder;

namespace OrderSheetSystem.lib
{
    /// <summary>
    /// Holds one variable's name, optional type, format and the value that ParseInput assigns
    /// later.
    /// </summary>
    class VarObject
    {
        public string name { get; set; } = null!;
        public string? type { get; set; }
        public string? format { get; set; }
        public string? value { get; set; }
        /// <summary>
        /// Matches a name of word characters, brackets, slashes, parentheses or hyphens, optionally
        /// followed by a colon, a type, and a format in parentheses.
        /// </summary>
        private const string _VAR_PATTERN = @"([\w\d\[\]/\(\)\-_]+)($|:(([\w\d\[\]/]+)($|\(([\w\d\[\]/\-:\.]+)\))))";
        public VarObject(string name, string? type, string? format)
        {
            this.name = name;
            this.type = type;
            if (format != null && !format.Equals(string.Empty))
            {
                // Only the parenthesised part is kept, taken as the first result of
                // Utils.regexPattern.
                format = Utils.regexPattern(format, @"\(([\w\(\)\d\[\]/]+)\)")[0];
            }

            this.format = format;
        }

        public VarObject(string input)
        {
            /*
            pattern
            ${[a-z0-9]+:[n]}
            */
            List<string> s = Utils.regexPattern(input, _VAR_PATTERN);
            name = s[0];
            // If the match yields only a name, type stays null and format falls back to "word".
            type = s.Count > 1 ? s[1] : null;
            if (type != null && !type.Equals(string.Empty))
            {
                type = Utils.regexPattern(type, @"([\w\d\[\]/]+)")[0];
            }

            format = s.Count > 2 ? s[2] : "word";
            if (format != null && !format.Equals(string.Empty))
            {
                format = Utils.regexPattern(format, @"\(([\w\(\)\d\[\]/\-:\.]+)\)")[0];
            }

            // Value stays null until ParseInput assigns one.
            value = null;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", name, type, format, value);
        }
    }

    class TextProcessing
    {
        Dictionary<string, VarObject> Vars { get; set; } = null!;
        string str { get; set; } = null!;

        /// <summary>
        /// Each delimited segment becomes one variable. A repeated name makes Dictionary.Add throw,
        /// and the catch logs the error and rethrows, so construction fails.
        /// </summary>
        public TextProcessing(string str, char delimiter)
        {
            Console.WriteLine(str);
            Vars = new Dictionary<string, VarObject>();
            String[] strlist = str.Split(delimiter);
            foreach (String s in strlist)
            {
                try
                {
                    VarObject o = new VarObject(s);
                    Vars.Add(o.name, o);
                    Console.WriteLine(o.ToString());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message + ex.StackTrace);
                    throw;
                }
            }
        }

        /// <summary>
        /// Values are handed out by position in key enumeration order and trimmed. With three
        /// variables and two fields, i reaches 2 after the second assignment and the loop breaks,
        /// so the third value stays null. Extra fields are ignored.
        /// </summary>
        public Dictionary<string, VarObject> ParseInput(string input, char delimiter)
        {
            int i = 0;
            String[] strlist = input.Split(delimiter);
            foreach (String key in Vars.Keys)
            {
                VarObject? o = null;
                Vars.TryGetValue(key, out o);
                if (o != null)
                {
                    o.value = strlist[i++].Trim();
                }

                // Checked after each assignment so strlist is never indexed past its end.
                if (i >= strlist.Length) { break; }
            }

            return Vars;
        }

        public static string ReplaceVariables(TextProcessing tp, string input, IniFile? ini = null)
        {
            // Braces and $ are allowed inside, so a placeholder can contain a nested placeholder.
            string _VAR_PATTERN = @"\$\{([\w:\-\(\)\d\[\]/\$\{\}]+)\}";
            Regex regex = new Regex(_VAR_PATTERN, RegexOptions.Compiled);
            var matchs = regex.Matches(input);
            foreach (Match m in matchs)
            {
                Console.WriteLine(m);
                String s = Utils.regexPattern(m.ToString(), _VAR_PATTERN)[0];
                Console.WriteLine(s);
                VarObject o = new VarObject(s);
                Console.WriteLine(o.ToString());
                VarObject? var = null;
                // An undeclared name is an error only for the value types; ini and qrcode
                // placeholders do not need a declared variable.
                if (!tp.Vars.TryGetValue(o.name, out var) &&
                 (
                      o.type!.Equals(string.Empty) ||
                      o.type.Equals("word") ||
                      o.type.Equals("decimal") ||
                      o.type.Equals("datetime")
                 )
                )
                {
                    throw new Exception(string.Format("Variable [{0}] not found error!", o.name));
                }

                switch (o.type)
                {
                    case "":
                    case "word":
                    case "decimal":
                        // string.Replace replaces every occurrence of the same placeholder text.
                        input = input.Replace(m.ToString(), var!.value);
                        break;
                    case "datetime":
                        {
                            // A "-" value is passed through without parsing.
                            if (var!.value == "-")
                            {
                                input = input.Replace(m.ToString(), var.value);
                            }
                            else
                            {
                                // The value is parsed with the declared variable's format and
                                // written with the placeholder's own format.
                                input = input.Replace(m.ToString(), DateTime.ParseExact(var.value!, var.format!, null).ToString(o.format));
                            }
                        }
                        break;
                    case "ini":
                        {
                            // The section comes from the bracketed part of the name and the key
                            // from the format. Without an IniFile the result is an empty string,
                            // and the value read is expanded recursively so it may contain
                            // placeholders.
                            string section = Utils.regexPattern(o.name, @"\[([\w\d\-\(\)_]+)\]")[0];
                            string key = o.format!;
                            string iniValue = ini == null ? "" : ini.Read(key, section);
                            input = input.Replace(m.ToString(), ReplaceVariables(tp, iniValue, ini));
                        }
                        break;
                    case "qrcodePNGbase64":
                        {
                            /* if exist nest checking */
                            Match mChk = Regex.Match(s, _VAR_PATTERN);
                            // The QR code is built only when the text still contains a nested
                            // placeholder. Otherwise the placeholder is left unchanged, as it is
                            // for any type the switch does not handle.
                            if (mChk.Success)
                            {
                                s = ReplaceVariables(tp, s, ini);

                                // After the nested placeholders are expanded, the text before
                                // ":qrcodePNGbase64" is encoded. The code is built at
                                // error-correction level Q with 20 pixels per module and saved as
                                // a PNG.
                                s = Utils.regexPattern(s, @"([\$\w\d\|\-\s\(\)_\-:,/\.#]+):qrcodePNGbase64")[0];
                                using QRCodeGenerator qrGenerator = new QRCodeGenerator();
                                using QRCodeData qrCodeData = qrGenerator.CreateQrCode(s, QRCodeGenerator.ECCLevel.Q, forceUtf8: false, utf8BOM: false, QRCodeGenerator.EciMode.Default);
                                using QRCode qrCode = new QRCode(qrCodeData);
                                using Bitmap bitmap = qrCode.GetGraphic(20);
                                using MemoryStream ms = new MemoryStream();
                                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                ms.Position = 0;
                                byte[] data = ms.ToArray();

                                string strQRCodeToBase64Text = Convert.ToBase64String(data);

                                input = input.Replace(m.ToString(), strQRCodeToBase64Text);
                            }
                        }
                        break;
                }
            }

            return input;
        }
    }
}
