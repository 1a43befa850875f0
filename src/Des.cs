/*
 * Encrypts strings with Triple DES in CBC mode with PKCS7 padding, and decrypts them back. Each
 * encryption draws a fresh random 8-byte IV and returns Base64 of that IV followed by the
 * ciphertext. Decryption expects that same layout and the same key. Both methods read the key from
 * the DES3_KEY environment variable on every call. On a CryptographicException both print the
 * message and return null, while other exceptions pass to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace DesLibrary
{
    public class Des
    {
        private const string iv = "12345678";//必须8个字符  
        /// <summary>
        /// Evaluated on each access, so a changed environment variable takes effect on the next
        /// encrypt or decrypt call.
        /// </summary>
        private static string key => Environment.GetEnvironmentVariable("DES3_KEY") ?? "KEY_PLACEHOLDER_24CHARS_";//必须24个字符  
        SymmetricAlgorithm csp = new TripleDESCryptoServiceProvider();  
        /// <summary>  
        /// 3DES加密算法  
        /// </summary>  
        /// <param name="sourse">要加密的字符串</param>  
        /// <returns>返回加密后的字符串</returns>  
        public string Des3EncodeCBC(string sourse)  
        {  
            try  
            {  
                byte[] keyArray = System.Text.Encoding.Default.GetBytes(key);  
                // Only the length of iv is used here; the IV is random per call, so encrypting the
                // same string twice gives different outputs.
                byte[] ivArray = RandomNumberGenerator.GetBytes(iv.Length);  
                byte[] source = System.Text.Encoding.Default.GetBytes(sourse);  
  
                MemoryStream ms = new MemoryStream();  
                TripleDESCryptoServiceProvider myProvider = new TripleDESCryptoServiceProvider();  
                myProvider.Mode = CipherMode.CBC;  
                myProvider.Padding = PaddingMode.PKCS7;  
                CryptoStream cs = new CryptoStream(ms, myProvider.CreateEncryptor(keyArray, ivArray), CryptoStreamMode.Write);  
                cs.Write(source, 0, source.Length);  
                cs.FlushFinalBlock();  
                byte[] encoded = ms.ToArray();  
                cs.Close();  
                ms.Close();  
                // Output layout is IV then ciphertext, e.g. a 5-byte input pads to one 8-byte
                // block, giving 8 + 8 = 16 bytes and a 24-character Base64 string.
                byte[] encodedComplete = new byte[ivArray.Length + encoded.Length];  
                ivArray.CopyTo(encodedComplete, 0);  
                encoded.CopyTo(encodedComplete, ivArray.Length);  
                string ret = Convert.ToBase64String(encodedComplete);  
                return ret;   
            }  
            catch (CryptographicException e)  
            {  
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);  
                return null;  
            }  
        }  
  
        /// <summary>  
        /// 3DES解密算法  
        /// </summary>  
        /// <param name="sourse">要解密的字符串</param>  
        /// <returns>返回解密后的字符串</returns>  
        public string Des3DecodeCBC(string sourse)  
        {  
            try  
            {  
                byte[] keyArray = System.Text.Encoding.Default.GetBytes(key);  
                byte[] ivArray = System.Text.Encoding.Default.GetBytes(iv);  
                byte[] encoded = Convert.FromBase64String(sourse);  
                // Replaces the constant iv bytes with the first 8 bytes of the input, which is the
                // IV written by Des3EncodeCBC.
                Array.Copy(encoded, ivArray, ivArray.Length);  
                byte[] source = new byte[encoded.Length - ivArray.Length];  
                Array.Copy(encoded, ivArray.Length, source, 0, source.Length);  
  
                MemoryStream ms = new MemoryStream(source);  
                using TripleDESCryptoServiceProvider myProvider = new TripleDESCryptoServiceProvider();  
                myProvider.Mode = CipherMode.CBC;  
                myProvider.Padding = PaddingMode.PKCS7;  
                using ICryptoTransform decryptor = myProvider.CreateDecryptor(keyArray, ivArray);  
                using CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);  
                // PKCS7 output is never shorter than the plaintext, so this buffer is large
                // enough; read gives the true length after padding is stripped.
                byte[] decodArray = new byte[source.Length];  
                int read = cs.ReadAtLeast(decodArray, decodArray.Length, false);  
                string ret = System.Text.Encoding.Default.GetString(decodArray, 0, read);  
                return ret; 
            }  
            catch (CryptographicException e)  
            {  
                Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);  
                return null;  
            }  
        }  


    }
}
