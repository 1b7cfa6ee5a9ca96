/*
 * Encrypts and decrypts strings with an AES engine whose key and IV come from an encrypted XML
 * config file, and appends a hex hash to each ciphertext so that altered input is rejected before
 * decryption. The constructor loads the key material. The first instance in the application
 * decrypts the file and caches the key material in application state, and later instances clone it
 * from there. The config file is checked and decrypted with the fixed m_bytConfigKey/m_bytConfigIV
 * pair, then parsed into m_bytKey and m_bytIV, which feed m_aes. After Dispose, the encrypt and
 * decrypt methods return an empty string or false, or leave the ref argument unchanged.
 */
using System;
using System.Configuration;
using nsoftware.IPWorks;
using System.Web;

namespace JALMETO.TEAMLINK.COMMON
{
	public class Crypt
	{
		/// <summary>
		/// Full path of the encrypted config file: the "xmlPath" path plus the ConfigFilenameKey
		/// app setting, or the value read back from application state.
		/// </summary>
		private string m_EncConfigFileNameAndPath;

		private AesCrypto			m_aes;

		private ConvHex				m_hex;
		private md5Hash				m_md5;

		/// <summary>
		/// This pair is used only in GetEncConfig to decrypt the config file, never for data passed
		/// to Encrypt or Decrypt.
		/// </summary>
		private	byte[]				m_bytConfigKey =   {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
													   0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
		private	byte[]				m_bytConfigIV =	   {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
		/// <summary>
		/// Working key and IV for m_aes. LoadConfig fills them by index, so any index the config
		/// never names stays zero.
		/// </summary>
		private byte[]				m_bytKey = new byte[32];
		private byte[]				m_bytIV =  new byte[16];

		private bool				disposed;

		/// <summary>
		/// LoadEncryptedConfig must fill m_bytKey and m_bytIV before AesCrypto is built from them.
		/// It needs HttpContext.Current, so construction only works inside a request.
		/// </summary>
		public Crypt()
		{
			disposed = false;

			m_hex = new ConvHex();
			m_md5 = new md5Hash();

			//**------------------------------------------------------
			//** Load Encrypted Config Data
			//**------------------------------------------------------
	
			LoadEncryptedConfig ();

			//**------------------------------------------------------
			//** Setup the Crypto Engine
			//**------------------------------------------------------
	
			m_aes = new AesCrypto(m_bytKey, m_bytIV);
		}

		/// <summary>
		/// Dispose(false) only sets the flag; the key arrays are wiped only through an explicit
		/// Dispose().
		/// </summary>
		~Crypt ()
		{
			Dispose (false);
		}

		public void Dispose()
		{
			Dispose (true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Each array is zeroed element by element before its reference is dropped, so the key
		/// bytes are overwritten rather than merely left for collection.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					m_EncConfigFileNameAndPath = String.Empty;

					int intLoop;
					for (intLoop=0; intLoop <= m_bytConfigKey.GetUpperBound(0); intLoop ++)
						m_bytConfigKey [intLoop]=0;
					m_bytConfigKey = null;

					for (intLoop=0; intLoop <= m_bytConfigIV.GetUpperBound(0); intLoop ++)
						m_bytConfigIV [intLoop]=0;
					m_bytConfigIV = null;

					for (intLoop=0; intLoop <= m_bytKey.GetUpperBound(0); intLoop ++)
						m_bytKey [intLoop]=0;
					m_bytKey = null;

					for (intLoop=0; intLoop <= m_bytIV.GetUpperBound(0); intLoop ++)
						m_bytIV [intLoop]=0;
					m_bytIV = null;

					if (m_aes != null)
					{
						m_aes.Dispose();
						m_aes = null;
					}

					m_hex = null;
					m_md5 = null;
				}
			}
			disposed = true;
		}

		private void LoadEncryptedConfig()
		{
			//**------------------------------------------------------
			//** This is cached for future calls
			//**------------------------------------------------------

			if (HttpContext.Current.Application.Get("EncKey") == null )
			{
				// First load in this application: build the file path, then decrypt and parse the
				// file.
				string m_PathCrypt = ConvertPaths.GetPath("xmlPath");
				string m_ConfigFile = System.Configuration.ConfigurationManager.AppSettings["ConfigFilenameKey"];
				m_EncConfigFileNameAndPath = m_PathCrypt + m_ConfigFile;
				
				string strConfigData = String.Empty;

				// GetEncConfig returns true or throws, so a failure escapes the constructor with
				// nothing cached, and the next instance tries again.
				if (GetEncConfig (ref strConfigData))
				{
					LoadConfig (strConfigData);
					// Clones are cached, so zeroing this instance's arrays in Dispose leaves the
					// cached copies intact.
					HttpContext.Current.Application.Add("EncKey",m_bytKey.Clone());
					HttpContext.Current.Application.Add("EncIV",m_bytIV.Clone());
					
					HttpContext.Current.Application.Add("EncConfigFile",m_EncConfigFileNameAndPath);
				}
			}
			else
			{
				// Each later instance takes its own clone for the same reason: its Dispose must
				// not wipe the shared copy.
				m_bytKey = (byte[])((byte[])HttpContext.Current.Application.Get("EncKey")).Clone();
				m_bytIV = (byte[])((byte[])HttpContext.Current.Application.Get("EncIV")).Clone();
				//**---------------------------------
				//** Retrieve file name from cache
				//**---------------------------------
				m_EncConfigFileNameAndPath = HttpContext.Current.Application.Get("EncConfigFile").ToString();
			}
		}

		public void ClearCache()
		{
			HttpContext.Current.Cache["EncKey"] = String.Empty;
			HttpContext.Current.Cache["EncIV"] = String.Empty;
			HttpContext.Current.Cache["EncConfigFile"] = String.Empty;
		}

		/// <summary>
		/// Reads the text of the root Encrypt element. Everything except the last 32 characters is
		/// hex ciphertext, and those 32 are the stored hash. For example, a 96-character text gives
		/// 64 characters of ciphertext. Text shorter than 32 characters makes Substring throw. The
		/// method returns true or throws.
		/// </summary>
		private bool GetEncConfig(ref string p_strXmlData)
		{
			string strDecrypted = String.Empty;
			string strEncrypted = String.Empty;
			string strHash = String.Empty;

			//**--------------------------------------------
			//** Parse out the encrypted data and generate the decryption data
			//**  Encrypted file Data is [Encrypted Data]+Hash
			//**  The last 32 characters are the hash value
			//**--------------------------------------------
			nsoftware.IPWorks.Xmlp m_xmlp;
			
			m_xmlp = new Xmlp ();
			m_xmlp.ParseFile (m_EncConfigFileNameAndPath);
			m_xmlp.XPath  = "/Encrypt/";

			string strTemp = m_xmlp.XText ;
			strEncrypted = strTemp.Substring(0,strTemp.Length - 32);
			strHash = strTemp.Substring (strTemp.Length -32,32);	
		
			// The hash is computed over the hex text, not the decoded bytes, so the check is on
			// the exact characters stored in the file.
			byte[] bytHash = (byte[])m_md5.HashInBytes (strEncrypted);
			string strHashNewHEX = (string)m_hex.ToHex (bytHash);

			if (!m_md5.Compare(strHashNewHEX,strHash))
			{
				throw new Exception("Compute Hash Failed. Decryption Failed!");
			}
			
			byte[] bytEncrypted = m_hex.FromHex(strEncrypted);
			// A separate engine with the fixed config pair is used here because m_aes is only
			// built after loading finishes.
			AesCrypto aes= new AesCrypto(m_bytConfigKey,m_bytConfigIV);

			try
			{
				strDecrypted = aes.DecryptFromBytes (bytEncrypted);
			}
			catch
			{
				throw new Exception("Config Decryption Failed!");
			}

			p_strXmlData = strDecrypted;
			return true;
		}
		
		/// <summary>
		/// Each child of the crypto element named vec or key that has an idx attribute sets one
		/// byte. idx is 1-based and the element text is the byte value, so &lt;key
		/// idx="3"&gt;17&lt;/key&gt; sets m_bytKey[2] = 17. An idx outside 1..32 for key or 1..16
		/// for vec, or text outside 0..255, throws.
		/// </summary>
		private void LoadConfig(string p_strConfigData)
		{
			try
			{
				//**--------------------------------------------
				//** Parse out the XML decryption data
				//**--------------------------------------------
				nsoftware.IPWorks.Xmlp m_xmlp;
			
				m_xmlp = new Xmlp ();
				m_xmlp.Input (p_strConfigData);
				m_xmlp.XPath  = "/configuration/appSettings/crypto/";

				//**--------------------------------------
				//** Parse the elements while we are there
				//**--------------------------------------
				int intElements = m_xmlp.XChildren;
				// Xmlp child indexes in XPath are 1-based, so the loop runs from 1 to XChildren
				// inclusive.
				int intCnt = 1;
				for (; intCnt <= intElements; intCnt ++)
				{
					//**--------------------------------------
					//** Get first element and check the attributes
					//**--------------------------------------
					m_xmlp.XPath = "/configuration/appSettings/crypto/[" + intCnt.ToString() + "]";
					
					int intAttributes = 1;
					for (; intAttributes <= m_xmlp.AttrCount; intAttributes ++)
					{
						if (m_xmlp.AttrName [intAttributes] == "idx")
						{
							if (m_xmlp.XElement == "vec")
							{
								m_bytIV[Convert.ToInt32 (m_xmlp.AttrValue [intAttributes])-1] = Convert.ToByte(m_xmlp.XText);
							}
							if (m_xmlp.XElement == "key")
							{
								m_bytKey[Convert.ToInt32 (m_xmlp.AttrValue [intAttributes])-1] = Convert.ToByte(m_xmlp.XText);
							}
						}
					}
				}
			}
			catch (Exception excp)
			{
				// Any parse or range error is rewrapped with its full text and ends construction.
				throw new Exception("Error in LoadConfig, Error = " + excp.ToString());
			}
		}

		//**----------------------
		//** Null-based encryption
		//**----------------------
		public string Encrypt(string p_Data)
		{
			// Blank input is returned as an empty string and is never encrypted.
			if (disposed) { return String.Empty; }
			if (p_Data == null) { return String.Empty; }
			if (p_Data.Trim() == String.Empty) { return String.Empty; }

			string strEncrypted = String.Empty;
			// The bool is not needed: past these guards EncryptString either returns true or
			// throws.
			bool bitRetVal = EncryptString (p_Data , ref strEncrypted);
			return strEncrypted;
		}

		//**----------------------
		//** Null-based encryption
		//**----------------------
		public void EncryptString(ref string p_Data)
		{
			// When disposed, or when the input is null or blank, p_Data is left unchanged.
			if (disposed) { return; }
			if (p_Data == null) { return; }
			if (p_Data.Trim() == String.Empty) { return; }

			string strEncrypted = String.Empty;
			bool bitRetVal = EncryptString (p_Data , ref strEncrypted);
			p_Data = strEncrypted;
		}

		//**----------------------
		//** Main-based encryption
		//**----------------------
		public bool EncryptString(string p_Input, ref string p_EncOutput)
		{
			// False means disposed only; null or blank input yields "" with true.
			if (disposed) {return false;}
			if (p_Input == null)
			{
				p_EncOutput = "";
				return true;
			}
			if (p_Input.Trim() == String.Empty)
			{
				p_EncOutput = "";
				return true;
			}

			byte[] bytEncrypted;
			string strEncrypted;
			byte[] bytSha512;
			string strSha512;
			string strPadded;

			//**------------------------------------------------------
			//** Left justify if less than 8 characters
			//**------------------------------------------------------
			if (p_Input.Length < 8)
			{
				// Inputs shorter than 8 characters are right-padded with spaces, so "abc" becomes
				// "abc     ". DecryptString trims its result, so leading and trailing spaces of
				// any input are lost on a round trip.
				strPadded = p_Input.PadRight (8, ' ');
			}
			else
			{
				strPadded = p_Input;
			}

			//**---------------------------
			//** Encrypt Data
			//**---------------------------

			try
			{
				// Each stage rethrows a plain Exception with a fixed message, dropping the
				// original error.
				bytEncrypted = m_aes.EncryptToBytes(strPadded);
			}
			catch
			{
				throw new Exception ("Encryption Failed!");
			}

			//**-------------------------
			//** Convert Encrypted Data to Hex
			//**-------------------------

			try
			{
				strEncrypted = m_hex.ToHex(bytEncrypted);
			}
			catch
			{
				throw new Exception("MemConvertToHex Data Failed!");
			}

			//**-------------------------
			//** Generate Hash
			//**-------------------------
			try
			{
				// The output layout matches the config file: hex ciphertext, then the hex of the
				// hash of that hex text. DecryptString expects this suffix to be exactly 32
				// characters.
				bytSha512 = m_md5.HashInBytes (strEncrypted);
			}
			catch
			{
				throw new Exception ("MemHashMD5 Failed!");
			}
			//** Convert Hash to hex
			try
			{
				strSha512 = m_hex.ToHex(bytSha512);
			}
			catch
			{
				throw new Exception ("MemConvertToHex Hash Failed!");
			}

			//**-------------------------
			//** Return what we have
			//**-------------------------
			p_EncOutput = strEncrypted + strSha512;
			return true;
		}

		//**---------------------------------
		//** Null-based decryption
		//**---------------------------------
		public string Decrypt(string p_Data)
		{
			// Blank input returns an empty string without hash checking.
			if (disposed) { return String.Empty; }
			if (p_Data == null) { return String.Empty; }
			if (p_Data.Trim() == String.Empty) { return String.Empty; }

			string strDecrypted = String.Empty;
			bool bitRetVal = DecryptString (p_Data , ref strDecrypted);
			return strDecrypted;

		}

		//**---------------------------------
		//** Null-based decryption
		//**---------------------------------
		public void DecryptString(ref string p_Data)
		{
			if (disposed) { return; }
			if (p_Data == null) { return; }
			if (p_Data.Trim() == String.Empty) { return; }

			string strDecrypted = String.Empty;
			bool bitRetVal = DecryptString (p_Data , ref strDecrypted);
			p_Data = strDecrypted;

		}


		//**---------------------------------
		//** Main-based decryption
		//**---------------------------------
		public bool DecryptString(string p_EncInput, ref string p_DecOutput)
		{
			// False means disposed only; null or blank input yields an empty string with true.
			if (disposed) { return false; }
			if (p_EncInput == null)
			{
				p_DecOutput = String.Empty;
				return true;
			}
			if (p_EncInput.Trim() == String.Empty)
			{
				p_DecOutput = String.Empty;
				return true;
			}

			byte[] bytEncrypted;
			string strDecrypted;
			// Input shorter than 32 characters throws from Substring here, before any of the
			// wrapped steps.
			string strHashCheck = p_EncInput.Substring (0,p_EncInput.Length -32);
			byte[] bytHash;
			string strHash = p_EncInput.Substring (p_EncInput.Length - 32, 32);
			string strNewHash;


			try
			{
				bytHash = m_md5.HashInBytes (strHashCheck);
			}
			catch
			{
				throw new Exception ("Compute Hash Failed. Decryption Failed!");
			}

			try
			{
				strNewHash = m_hex.ToHex(bytHash);
			}
			catch
			{
				throw new Exception ("Converting Hash to HEX Failed. Decryption Failed!");
			}

			// The hash is verified before hex decoding, so altered text is rejected without being
			// decrypted.
			if (!m_md5.Compare(strHash,strNewHash))
			{
				throw new Exception("Hash values do not match. Decryption Failed!");
			}

			try
			{
				bytEncrypted = m_hex.FromHex(strHashCheck);
			}
			catch
			{
				throw new Exception ("Convert From Hex Failed!");
			}

			try
			{
				strDecrypted = m_aes.DecryptFromBytes (bytEncrypted);
			}
			catch (Exception excp1)
			{
				throw new Exception ("Decryption Failed! " + excp1.Message);
			}

			// Trim removes the padding added by EncryptString, along with any spaces the caller's
			// text had at either end.
			p_DecOutput = strDecrypted.Trim();
			return true;
		}	
	}
}
