/*
 * Encrypts and decrypts strings with one RijndaelManaged instance set to 128-bit blocks and PKCS7
 * padding. Each constructor builds one encryptor and one decryptor, and every later call reuses
 * them. Encrypt and EncryptToBytes turn text into UTF-8 bytes, push them through the encryptor
 * into a memory buffer, and return Base64 text or raw bytes. Decrypt undoes Encrypt, and
 * DecryptFromBytes undoes EncryptToBytes. Dispose releases the two transforms and sets their
 * fields to null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.CompilerServices;

namespace JALMETO.TEAMLINK.COMMON
{
	/// <summary>
	/// Provides AES (Rijndael) encryption and decryption routines. This is the next
	/// generation of encryption algorithms which supersedes DES and 3DES.
	/// </summary>
	public class AesCrypto
	{

        /// <summary>
        /// Holds the key, IV, block size and padding that the two transforms below are created
        /// from.
        /// </summary>
        private RijndaelManaged cryptoService;
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;

        /// <summary>
        /// Set by Dispose(bool) so that the cleanup branch runs at most once.
        /// </summary>
        private bool disposed;
        
        #region Constructors

        protected internal AesCrypto()
        {
            disposed = false;

            // Placeholder key (32 bytes); supply the real key here.
            var v_Key = new byte[32];

            // Placeholder IV (16 bytes); supply the real IV here.
            var v_IV = new byte[16];

            cryptoService = new RijndaelManaged();
            cryptoService.Padding = PaddingMode.PKCS7;
            // With a 128-bit block the IV must be 16 bytes. Rijndael keys may be 16, 24 or 32
            // bytes, and assigning any other length throws CryptographicException.
            cryptoService.BlockSize = 128;
            cryptoService.Key = v_Key;
            cryptoService.IV = v_IV;

            // The transforms take the Key and IV current at this point, so both must be assigned
            // before these calls.
            encryptor = cryptoService.CreateEncryptor();
            decryptor = cryptoService.CreateDecryptor();
        }

        /// <summary>
        /// aesKey must be 16, 24 or 32 bytes and aesIV 16 bytes, because the block size is set to
        /// 128 before the IV is assigned.
        /// </summary>
        protected internal AesCrypto(byte[] aesKey, byte[] aesIV)
        {
            disposed = false;

            cryptoService = new RijndaelManaged();
            cryptoService.Padding = PaddingMode.PKCS7;
            cryptoService.BlockSize = 128;
            cryptoService.Key = aesKey;
            cryptoService.IV = aesIV;

            encryptor = cryptoService.CreateEncryptor();
            decryptor = cryptoService.CreateDecryptor();
        }
        #endregion
 
        #region Dispose Pattern Implementation

        /// <summary>
        /// Runs only when Dispose() was never called, and because it passes false it only sets the
        /// disposed flag.
        /// </summary>
        ~AesCrypto()
        {
            Dispose(false);
            // Finalize calls Dispose(false)
        }

        public void Dispose()
        {
            Dispose(true);
            // Object (this) is being explicitly disposed. Call Dispose(true).
            // Take yourself off of the finalization queue to
            // prevent finalization code for this object from executing a second time.
            GC.SuppressFinalize(this);

            return;
        }

        /// <summary>
        /// When disposing is true the transforms are released. In both cases disposed is set, so a
        /// second call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // Dispose all managed resources.

                        if (cryptoService != null)
                        {
                            cryptoService = null;
                        }
                        if (encryptor != null)
                        {
                            encryptor.Dispose();
                            encryptor = null;
                        }
                        if (decryptor != null)
                        {
                            decryptor.Dispose();
                            decryptor = null;
                        }
                    }// end of if (disposing) block
                }// end of if (!disposed) block
                disposed = true;
            }
            finally
            {
            }
            return;
        }

        #endregion

        #region Crypto Convenience Methods
       
        protected internal string Encrypt(string DataIn)
        {
            byte[] inputData = Encoding.UTF8.GetBytes(DataIn);

            MemoryStream encrypted = new MemoryStream();
            CryptoStream c = new CryptoStream(encrypted, encryptor, CryptoStreamMode.Write);
            c.Write(inputData, 0, inputData.Length);
            // Writes the last block with PKCS7 padding. For example, a 5-byte input becomes 16
            // bytes of ciphertext (24 Base64 characters), and a 16-byte input becomes 32 bytes
            // because a whole padding block is added.
            c.FlushFinalBlock();
            c.Close();
            c.Dispose();
            c = null;
            // MemoryStream.ToArray still works after the CryptoStream has closed the underlying
            // stream, so the ciphertext can be read here.
            byte[] encryptedBuf = encrypted.ToArray();

            encrypted.Close();
            encrypted.Dispose();
            encrypted = null;

            return Convert.ToBase64String(encryptedBuf);
        }

        protected internal byte[] EncryptToBytes(string DataIn)
        {
            byte[] inputData = Encoding.UTF8.GetBytes(DataIn);

            MemoryStream encrypted = new MemoryStream();
            CryptoStream c = new CryptoStream(encrypted, encryptor, CryptoStreamMode.Write);
            c.Write(inputData, 0, inputData.Length);
            c.FlushFinalBlock();
            c.Close();
            c.Dispose();
            c = null;
            byte[] encryptedBuf = encrypted.ToArray();

            encrypted.Close();
            encrypted.Dispose();
            encrypted = null;

            return encryptedBuf;
        }

        protected internal string Decrypt(string DataIn)
        {
            string res = string.Empty;
            // Throws FormatException if DataIn is not valid Base64.
            byte[] inputData = Convert.FromBase64String(DataIn);

            MemoryStream decrypted = new MemoryStream(inputData);
            CryptoStream c = new CryptoStream(decrypted, decryptor, CryptoStreamMode.Read);
            StreamReader output = new StreamReader(c);
            // The decrypting stream removes the PKCS7 padding. A wrong key or IV, or damaged
            // ciphertext, usually throws CryptographicException here.
            res = output.ReadToEnd();

            output.Close();
            output.Dispose();
            output = null;

            decrypted.Close();
            decrypted.Dispose();
            decrypted = null;

            c.Close();
            c.Dispose();
            c = null;

            return res;
        }

        protected internal string DecryptFromBytes(byte[] bytesIn)
        {
            string res = string.Empty;

            MemoryStream decrypted = new MemoryStream(bytesIn);
            CryptoStream c = new CryptoStream(decrypted, decryptor, CryptoStreamMode.Read);
            StreamReader output = new StreamReader(c);
            res = output.ReadToEnd();

            output.Close();
            output.Dispose();
            output = null;

            decrypted.Close();
            decrypted.Dispose();
            decrypted = null;

            c.Close();
            c.Dispose();
            c = null;

            return res;
        }

        #endregion 
    }
}
