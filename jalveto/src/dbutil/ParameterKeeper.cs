/*
 * Keeps name/value settings in memory, loaded from a UTF-8 file at construction and written back
 * only by Save; GetParameter and SetParameter touch the dictionary alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace dbutil
{
    /// <summary>
    /// The program's settings: one name=value a line in a UTF-8 file.
    /// </summary>
    public class ParameterKeeper
    {
        private string file;
        private Dictionary<string, string> parameters = new Dictionary<string, string>();

        public ParameterKeeper(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    // Lines without '=' or starting with it are skipped, and a later duplicate
                    // name overwrites an earlier one; "a = b=c" gives name "a" and value "b=c".
                    if (i > 0)
                    {
                        parameters[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
            }
        }

        public string GetParameter(string name)
        {
            string value;
            // An unknown name gives an empty string, not null.
            return parameters.TryGetValue(name, out value) ? value : "";
        }

        public void SetParameter(string name, string value)
        {
            parameters[name] = value;
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in parameters)
            {
                lines.Add(p.Key + "=" + p.Value);
            }
            // Rewrites the whole file without a BOM, so skipped lines read at start are lost.
            File.WriteAllLines(file, lines, new UTF8Encoding(false));
        }
    }
}
