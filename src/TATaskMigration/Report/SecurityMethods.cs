/*
 * Encrypts and decrypts with Triple DES in ECB mode and PKCS7 padding, using the MD5 hash of a key
 * string as the cipher key. Each method builds its own hasher and cipher, so calls share nothing
 * except defaultKey, which is used whenever Key is null. The string methods carry the ciphertext
 * as Base64 and the text as UTF-8, while the byte method works on raw bytes. Every method catches
 * its exceptions and signals failure with an empty string or null.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Security.AccessControl;
using System.Security.Principal;


namespace TATaskMigration.Report
{
    public class SecurityMethods
    {
        private byte[] defaultKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER");

        public string EncryptString(string PlainText, string Key)
        {
            try
            {
                UTF8Encoding myutf8 = new UTF8Encoding();
                byte[] EncryptedBytes;


                MD5CryptoServiceProvider myMD5Hasher = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, which TripleDES accepts as its key. Key is read as ASCII,
                // so characters outside that range become ? and different keys can hash alike.
                Byte[] key = myMD5Hasher.ComputeHash(Key == null ? defaultKey : Encoding.ASCII.GetBytes(Key));

                TripleDESCryptoServiceProvider myTripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                myTripleDESCryptoServiceProvider.Key = key;
                myTripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                myTripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
                // PKCS7 pads to whole 8-byte blocks and always adds at least one byte. For
                // example, 5 bytes of UTF-8 become 8 bytes of ciphertext and 8 bytes become 16,
                // which Base64 turns into 12 and 24 characters.
                Byte[] Data = myutf8.GetBytes(PlainText);

                try
                {
                    ICryptoTransform encryptor = myTripleDESCryptoServiceProvider.CreateEncryptor();
                    EncryptedBytes = encryptor.TransformFinalBlock(Data, 0, Data.Length);
                }
                finally
                {
                    // Clear runs whether or not the transform throws, releasing the cipher and
                    // hasher before the outer catch sees any error.
                    myTripleDESCryptoServiceProvider.Clear();
                    myMD5Hasher.Clear();
                }
                return Convert.ToBase64String(EncryptedBytes);
            }
            catch (Exception e)
            {
                // Any failure, such as a null PlainText, returns an empty string; a successful
                // result is never empty, because padding always yields at least one block.
                return "";
            }

        }

        public byte[] EncryptString(byte[] DataToEncrypt, string Key)
        {
            try
            {
                byte[] EncryptedBytes;

                MD5CryptoServiceProvider myMD5Hasher = new MD5CryptoServiceProvider();
                Byte[] key = myMD5Hasher.ComputeHash(Key == null ? defaultKey : Encoding.ASCII.GetBytes(Key));

                TripleDESCryptoServiceProvider myTripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                myTripleDESCryptoServiceProvider.Key = key;
                myTripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                myTripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;

                try
                {
                    ICryptoTransform encryptor = myTripleDESCryptoServiceProvider.CreateEncryptor();
                    EncryptedBytes = encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
                }
                finally
                {
                    myTripleDESCryptoServiceProvider.Clear();
                    myMD5Hasher.Clear();
                }

                return EncryptedBytes;
            }
            catch (Exception e)
            {
                // On failure, such as a null DataToEncrypt, this overload returns null.
                return null;
            }
        }

        public string DecryptString(string CipherText, string Key)
        {
            try
            {
                UTF8Encoding myutf8Encoding = new UTF8Encoding();
                byte[] DecryptedBytes;

                MD5CryptoServiceProvider myMD5Hasher = new MD5CryptoServiceProvider();
                Byte[] key = myMD5Hasher.ComputeHash(Key == null ? defaultKey : Encoding.ASCII.GetBytes(Key));

                TripleDESCryptoServiceProvider myTripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                myTripleDESCryptoServiceProvider.Key = key;
                myTripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
                myTripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;

                // CipherText must be valid Base64, or FromBase64String throws and the method
                // returns an empty string.
                Byte[] Data = Convert.FromBase64String(CipherText);

                try
                {
                    ICryptoTransform decryptor = myTripleDESCryptoServiceProvider.CreateDecryptor();
                    DecryptedBytes = decryptor.TransformFinalBlock(Data, 0, Data.Length);
                }
                finally
                {
                    myTripleDESCryptoServiceProvider.Clear();
                    myMD5Hasher.Clear();
                }
                return myutf8Encoding.GetString(DecryptedBytes);
            }
            catch (Exception e)
            {
                // Of the three methods, only this one writes the error message to the console
                // before returning an empty string, so an empty result also matches decrypting an
                // encrypted empty string.
                Console.WriteLine(e.Message);
                return "";
            }
        }
    }
}
