// Stand-in for the HIS maker's ZnDatabaseConnection.ZnPub: database kinds, logins and the ini reader.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZnDatabaseConnection.ZnPub
{
    public enum DatabaseType
    {
        SqlServer
    }

    public class DatabaseUser
    {
        public string Ip, Name, User, Pass;

        public DatabaseUser(string ip, string name, string user, string pass)
        {
            Ip = ip;
            Name = name;
            User = user;
            Pass = pass;
        }

        internal string ConnectionString()
        {
            return string.Format("Server={0};Database={1};User ID={2};Password={3};CharSet=utf8mb4", Ip, Name, User, Pass);
        }
    }

    public class DataPublic
    {
        public static DataPublic _znrw = new DataPublic();

        ///<summary>
        ///Reads key=value lines of the ini file in the program's folder; each keys[i] is {key} or {key, default}.
        ///</summary>
        public Dictionary<string, string> IniReadN(string file, string[][] keys)
        {
            Dictionary<string, string> lines = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    lines[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string[] key in keys)
            {
                string value;
                values[key[0]] = lines.TryGetValue(key[0], out value) ? value : key.Length > 1 ? key[1] : "";
            }
            return values;
        }
    }
}
