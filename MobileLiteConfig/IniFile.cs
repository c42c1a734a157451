using System;
using System.Collections.Generic;
using System.IO;

namespace Ini {
    /// <summary>
    /// One settings file of [section] headers and key=value lines, read and written the way the
    /// Windows profile functions do: names match ignoring case, a missing file, section or key
    /// reads as "", and a write changes or adds only its own key, creating the file if need be.
    /// </summary>
    public class IniFile {
        public string path;

        public IniFile(string INIPath) {
            path = INIPath;
        }

        /// <summary>
        /// Returns the index of the key's line, or -1. end is where a new key of the section
        /// goes (after its last non-blank line), or -1 when the section is missing.
        /// </summary>
        static int find(List<string> lines, string Section, string Key, out int end) {
            bool in_section = false;
            end = -1;
            for (int i = 0; i < lines.Count; i++) {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) {
                    in_section = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (in_section) {
                        end = i + 1;
                    }
                } else if (in_section && line != "") {
                    end = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase)) {
                        return i;
                    }
                }
            }
            return -1;
        }

        static List<string> read_lines(string path) {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        public void IniWriteValue(string Section, string Key, string Value) {
            List<string> lines = read_lines(path);
            int end;
            int index = find(lines, Section, Key, out end);
            if (index >= 0) {
                lines[index] = Key + "=" + Value;
            } else if (end >= 0) {
                lines.Insert(end, Key + "=" + Value);
            } else {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public string IniReadValue(string Section, string Key) {
            List<string> lines = read_lines(path);
            int end;
            int index = find(lines, Section, Key, out end);
            if (index < 0) {
                return "";
            }
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }
    }
}
