using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using JALMETO.TEAMLINK.COMMON;

namespace Tests.Common
{
    /// <summary>
    /// What the COMMON classes need outside a web server: an HttpContext on the test's thread and
    /// the encrypted key file that Crypt reads (xmlPath + ConfigFilenameKey from App.config).
    /// The key file is made with the project's own AesCrypto, ConvHex and md5Hash.
    /// </summary>
    internal static class CommonTestEnv
    {
        private static readonly object m_Lock = new object();
        private static bool m_ConfigRestored;

        public static void NewContext(string p_QueryString)
        {
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest(
                "/", AppDomain.CurrentDomain.BaseDirectory, "default.aspx", p_QueryString, TextWriter.Null));
            lock (m_Lock)
            {
                RestoreClientConfig();
                EnsureCryptoConfig();
            }
        }

        /// <summary>
        /// Once System.Web starts, Mono reads appSettings through its web configuration system,
        /// which fails while a request context exists outside a hosted application. Handing
        /// ConfigurationManager back its plain client system keeps Tests.dll.config as the source.
        /// </summary>
        private static void RestoreClientConfig()
        {
            if (m_ConfigRestored) return;
            Type v_Client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            MethodInfo v_Change = typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic);
            if (v_Client != null && v_Change != null)
            {
                v_Change.Invoke(null, new object[] { Activator.CreateInstance(v_Client, true) });
            }
            m_ConfigRestored = true;
        }

        private static void EnsureCryptoConfig()
        {
            string v_Folder = ConvertPaths.GetPath("xmlPath");
            string v_File = v_Folder + ConfigurationManager.AppSettings["ConfigFilenameKey"];
            if (File.Exists(v_File)) return;

            StringBuilder v_Xml = new StringBuilder("<configuration><appSettings><crypto>");
            for (int i = 1; i <= 32; i++) v_Xml.Append("<key idx=\"" + i + "\">" + (i * 7) + "</key>");
            for (int i = 1; i <= 16; i++) v_Xml.Append("<vec idx=\"" + i + "\">" + (i * 13) + "</vec>");
            v_Xml.Append("</crypto></appSettings></configuration>");

            ConvHex v_Hex = new ConvHex();
            string v_Encrypted = v_Hex.ToHex(new PlaceholderKeyAes().EncryptBytes(v_Xml.ToString()));
            string v_Hash = v_Hex.ToHex(new md5Hash().HashInBytes(v_Encrypted));

            Directory.CreateDirectory(v_Folder);
            File.WriteAllText(v_File, "<Encrypt>" + v_Encrypted + v_Hash + "</Encrypt>");
        }

        /// <summary>
        /// AesCrypto with its built-in placeholder key, the key Crypt opens the key file with.
        /// </summary>
        private class PlaceholderKeyAes : AesCrypto
        {
            public byte[] EncryptBytes(string p_Data)
            {
                return EncryptToBytes(p_Data);
            }
        }
    }
}
