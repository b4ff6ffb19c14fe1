using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Win32;

namespace appConnection_ralleTor.Architecture
{
    /// <summary>
    /// The program's settings, kept in the current user's registry under Software\appConnection_ralleTor,
    /// with the connection strings, the password hash and the translated texts built on them.
    /// </summary>
    class ClassModule
    {
        private const string sREGISTRY_KEY = @"Software\appConnection_ralleTor";

        // Values written by existRegistry where they are missing.
        private static readonly Dictionary<string, string> dDefaults = new Dictionary<string, string>
        {
            { "Host", "server=db1.example;port=3306;database=appconnection_remote;uid=appconnection;pwd=appconnection;SslMode=Disabled;" },
            { "HostLocal", "server=localhost;port=3306;database=appconnection_local;uid=appconnection;pwd=appconnection;SslMode=Disabled;" },
            { "PathUpload", @"C:\Electron\Upload\Checklist.csv" },
            { "isConnected", "0" }
        };

        private static readonly Dictionary<string, string> dTexts = new Dictionary<string, string>
        {
            { "VersaoSoftware", "Software " },
            { "NaoPublicado", "Não publicado" },
            { "Erro", "Erro" }
        };

        public void existRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sREGISTRY_KEY))
            {
                foreach (KeyValuePair<string, string> value in dDefaults)
                {
                    if (key.GetValue(value.Key) == null)
                        key.SetValue(value.Key, value.Value);
                }
            }
        }

        public string readRegistry(string sName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sREGISTRY_KEY))
            {
                object value = key == null ? null : key.GetValue(sName);
                return value == null ? "" : value.ToString();
            }
        }

        public void saveRegistry(string sName, string sValue)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sREGISTRY_KEY))
            {
                key.SetValue(sName, sValue);
            }
        }

        /// <summary>
        /// The remote (central) connection string when isRemote is true, else the station's local one.
        /// </summary>
        public string IsRemoteConnection(bool isRemote)
        {
            return readRegistry(isRemote ? "Host" : "HostLocal");
        }

        /// <summary>
        /// Lower-case hex SHA-1 of the UTF-8 text, the same text MariaDB's SHA1() gives.
        /// </summary>
        public string SHA1(string sText)
        {
            using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(sText ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public string mTranslate(string sKey)
        {
            string sText;
            return dTexts.TryGetValue(sKey, out sText) ? sText : sKey;
        }
    }
}
