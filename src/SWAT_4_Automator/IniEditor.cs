using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Reads and edits an ini file of the game's kind, keeping every line it does not edit as it was
    /// </summary>
    public class IniEditor
    {
        /// <summary>
        /// Holds the lines without their breaks. A final break is kept in _endsWithNewLine rather
        /// than as an empty last entry.
        /// </summary>
        readonly List<string> _lines;
        readonly Encoding _encoding;
        readonly string _newLine;
        readonly bool _endsWithNewLine;

        public IniEditor(string path)
        {
            FilePath = path;
            string text;
            // Latin-1 reads any byte back as it was, unless a byte order mark names another encoding
            using (var reader = new StreamReader(path, Encoding.GetEncoding(28591), true))
            {
                text = reader.ReadToEnd();
                _encoding = reader.CurrentEncoding;
            }
            // If any CRLF is present, the whole file is written back with CRLF.
            _newLine = text.Contains("\r\n") ? "\r\n" : "\n";
            // Split leaves an empty string after a final break: "a\nb\n" gives "a", "b", "". Empty
            // text gives a single "". Both are dropped next, so an empty file has no lines.
            _lines = new List<string>(text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
            _endsWithNewLine = text.EndsWith("\n");
            if (_endsWithNewLine || text.Length == 0)
                _lines.RemoveAt(_lines.Count - 1);
        }

        public string FilePath { get; private set; }

        public bool HasContent
        {
            get { return _lines.Count > 0; }
        }

        /// <summary>
        /// Section names keep their brackets, e.g. "[URL]". Keys that come before any header get an
        /// empty Section.
        /// </summary>
        public List<IniPair> GetPairs()
        {
            var pairs = new List<IniPair>();
            var section = string.Empty;
            foreach (var line in _lines)
            {
                string key, value;
                if (IsSection(line))
                    section = line.Trim();
                else if (TryParsePair(line, out key, out value))
                    pairs.Add(new IniPair { KeyName = key, Value = value, Section = section });
            }
            return pairs;
        }

        public List<string> GetAllSectionNames()
        {
            var sections = new List<string>();
            foreach (var line in _lines)
            {
                if (IsSection(line))
                    sections.Add(line.Trim());
            }
            return sections;
        }

        /// <summary>
        /// Gives the first key of the section the value; true when it was there
        /// </summary>
        public bool ModifyValue(string section, string key, string value, bool autoCreateSection, bool addIfMissing)
        {
            // Only the first matching line changes. The return ends the lazy iteration before the
            // list could change under it.
            foreach (var i in KeyLines(section, key))
            {
                SetValue(i, value);
                return true;
            }
            // Nothing is added unless addIfMissing is set. The section is created only when
            // autoCreateSection is set.
            AddPair(section, key, value, autoCreateSection, addIfMissing);
            return false;
        }

        /// <summary>
        /// Gives the key of the section that holds the old value the new one; true when it was there
        /// </summary>
        public bool ModifyValue(string section, string key, string oldValue, string newValue, bool autoCreateSection, bool addIfMissing)
        {
            foreach (var i in KeyLines(section, key))
            {
                if (ValueOf(i) == oldValue)
                {
                    SetValue(i, newValue);
                    return true;
                }
            }
            AddPair(section, key, newValue, autoCreateSection, addIfMissing);
            return false;
        }

        /// <summary>
        /// A null section matches every section. A key that is absent is never added here.
        /// </summary>
        public void ModifyValueOfAll(string key, string value)
        {
            foreach (var i in KeyLines(null, key))
            {
                SetValue(i, value);
            }
        }

        public bool RemovePair(string section, string key, string value)
        {
            foreach (var i in KeyLines(section, key))
            {
                if (ValueOf(i) == value)
                {
                    // Removing here is only possible because the method returns at once and never
                    // resumes the iterator.
                    _lines.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        public void RemoveLine(string line)
        {
            // The whole trimmed line is compared, ignoring case. "  suppress=windowedmode "
            // matches, but "Suppress = WindowedMode" does not.
            _lines.RemoveAll(l => l.Trim().Equals(line, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Writes the file; null when it was written, else what went wrong
        /// </summary>
        public Exception Save()
        {
            try
            {
                // The file is written with the encoding and line break it was read with, and ends
                // with a break only if it did before.
                File.WriteAllText(FilePath, string.Join(_newLine, _lines) + (_endsWithNewLine ? _newLine : string.Empty), _encoding);
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        /// <summary>
        /// The indexes of the lines with that key in that section, or in every section where it is null
        /// </summary>
        IEnumerable<int> KeyLines(string section, string key)
        {
            var current = string.Empty;
            for (var i = 0; i < _lines.Count; i++)
            {
                string lineKey, value;
                if (IsSection(_lines[i]))
                    current = _lines[i].Trim();
                else if (TryParsePair(_lines[i], out lineKey, out value) && lineKey.Equals(key, StringComparison.OrdinalIgnoreCase)
                    && (section == null || current.Equals(section, StringComparison.OrdinalIgnoreCase)))
                    yield return i;
            }
        }

        /// <summary>
        /// Inserts after the last non-blank line of the section. With "[A]", "x=1", "", "[B]", end
        /// is 2. If a section name appears twice, the later block is used.
        /// </summary>
        void AddPair(string section, string key, string value, bool autoCreateSection, bool addIfMissing)
        {
            if (!addIfMissing)
                return;

            // after the last line of the section that is not blank
            var end = -1;
            var inSection = false;
            for (var i = 0; i < _lines.Count; i++)
            {
                var line = _lines[i].Trim();
                if (IsSection(line))
                    inSection = line.Equals(section, StringComparison.OrdinalIgnoreCase);
                if (inSection && line.Length > 0)
                    end = i + 1;
            }

            if (end == -1)
            {
                if (!autoCreateSection)
                    return;
                // A new header gets one blank line before it unless the file already ends blank.
                if (_lines.Count > 0 && _lines[_lines.Count - 1].Trim().Length > 0)
                    _lines.Add(string.Empty);
                // The section is written as given, so callers pass it with its brackets.
                _lines.Add(section);
                end = _lines.Count;
            }
            _lines.Insert(end, key + "=" + value);
        }

        string ValueOf(int index)
        {
            string key, value;
            TryParsePair(_lines[index], out key, out value);
            return value;
        }

        void SetValue(int index, string value)
        {
            // Everything up to and including the first '=' is kept. "Key = old" becomes "Key
            // =new".
            _lines[index] = _lines[index].Substring(0, _lines[index].IndexOf('=') + 1) + value;
        }

        static bool IsSection(string line)
        {
            line = line.Trim();
            return line.StartsWith("[") && line.EndsWith("]");
        }

        static bool TryParsePair(string line, out string key, out string value)
        {
            var equals = line.IndexOf('=');
            // An '=' at index 0 gives no key. Lines starting with ';' and section headers are
            // never pairs.
            if (equals <= 0 || line.TrimStart().StartsWith(";") || IsSection(line))
            {
                key = value = null;
                return false;
            }
            key = line.Substring(0, equals).Trim();
            // The split is at the first '=', so the value may hold more: "A=b=c" gives key A and
            // value "b=c".
            value = line.Substring(equals + 1).Trim();
            return true;
        }
    }

    /// <summary>
    /// One Key=Value line of an ini file and the section it stands in
    /// </summary>
    public class IniPair
    {
        public string KeyName { get; set; }

        public string Value { get; set; }

        public string Section { get; set; }
    }
}
