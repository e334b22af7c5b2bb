/*
 * Encrypts text with AES in CBC mode under a key and IV fixed at construction and returns Base64.
 * EncryptToBase64String passes the stored key and IV to EncryptStringToBytes, which checks them,
 * configures AES and writes the text's UTF-8 bytes through a CryptoStream into memory.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanroLor.Mellelor.ApiHelper
{
    /// <summary>
    /// To be instantiated with Key and IV!
    /// </summary>
    public class OciEncryptor
    {
        private readonly UTF8Encoding _utfEncoderWithoutBom;
        private readonly byte[] _key;
        private readonly byte[] _iv;

        public OciEncryptor(byte[] key, byte[] vector)
        {
            _key = key;
            _iv = vector;
            // With no BOM, the ciphertext holds only the text's own bytes.
            _utfEncoderWithoutBom = new UTF8Encoding(false);
        }

        public string EncryptToBase64String(string plainText)
        {
            return System.Convert.ToBase64String(EncryptStringToBytes(plainText, _key, _iv));
        }

        /// <summary>
        /// Null or empty text, key or IV each throw ArgumentNullException.
        /// </summary>
        private byte[] EncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // Check arguments. 
            if (plainText == null || plainText.Length <= 0)
                throw new System.ArgumentNullException("plainText");
            if (key == null || key.Length <= 0)
                throw new System.ArgumentNullException("key");
            if (iv == null || iv.Length <= 0)
                throw new System.ArgumentNullException("iv");
            byte[] encrypted;

            // Create an Aes object 

            using (var aesAlg = new AesManaged())
            {
                aesAlg.BlockSize = 128;
                aesAlg.Mode = CipherMode.CBC;
                // Zero padding fills the last block with zero bytes. For example, 5 bytes of text
                // give one 16-byte block, and exactly 16 bytes give no extra block.
                aesAlg.Padding = PaddingMode.Zeros;
                // AES accepts only 16, 24 or 32-byte keys and a 16-byte IV, and other sizes throw
                // here.
                aesAlg.Key = key;
                aesAlg.IV = iv;

                // Create an encryptor to perform the stream transform.
                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                // Create the streams used for encryption. 
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt, _utfEncoderWithoutBom))
                        {
                            //Write all data to the stream. 
                            swEncrypt.Write(plainText);
                        }
                        // Disposing the writer closes the CryptoStream, which writes the final
                        // padded block, so the array must be read after that.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream. 
            return encrypted;
        }
    }
}
