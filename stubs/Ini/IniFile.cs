// Replacement for the IniFile class that the program uses. The usual form of this class calls
// Windows' private-profile functions, which Mono lacks; this one hands the reading and writing on
// to the NuGet package ini-parser-netstandard.
using System.IO;
using System.Text;
using IniParser;
using IniParser.Model;

namespace Ini
{
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// A key or file that isn't there reads as an empty string.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            return Read().Sections[Section]?[Key] ?? "";
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            IniData data = Read();
            data.Sections.AddSection(Section);
            data.Sections[Section][Key] = Value;
            new FileIniDataParser().WriteFile(path, data, new UTF8Encoding(false));
        }

        private IniData Read()
        {
            return File.Exists(path) ? new FileIniDataParser().ReadFile(path, Encoding.UTF8) : new IniData();
        }
    }
}
