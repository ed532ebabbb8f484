using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Symmetric AES helper. Encrypt and Decrypt must use the same key, IV, mode and padding, because
/// the POST path encrypts each request and decrypts each response with them.
/// </summary>
public class AESUtils
{
    
    /// <summary>
    /// AES加密时使用的key
    /// </summary>
    private const string key = "YOUR_AES_KEY_16B";
    /// <summary>
    /// After encoding, the key must be 16, 24 or 32 bytes and the IV exactly 16 bytes. Otherwise
    /// assigning Key or IV throws; 16 single-byte characters give a 128-bit key.
    /// </summary>
    private const string iv = "YOUR_AES_IV_16B_";

    public CipherMode Mode { get; internal set; }

    public PaddingMode Padding { get; internal set; }

    public static string Encrypt(string Text)
    {
        byte[] Keys = System.Text.Encoding.Default.GetBytes(key);
        byte[] IVs = System.Text.Encoding.Default.GetBytes(iv); 
        return System.Convert.ToBase64String(EncryptStringToBytes_Aes(Text, Keys, IVs));
    }
    static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
    {
        // Check arguments.
        if (plainText == null || plainText.Length <= 0)
            throw new ArgumentNullException("plainText");
        if (Key == null || Key.Length == 0)
            throw new ArgumentNullException("Key");
        if (IV == null || IV.Length == 0)
            throw new ArgumentNullException("IV");
        byte[] encrypted;
        // Create an Aes object
        // with the specified key and IV.
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = Key;
            aesAlg.IV = IV;
            // CBC and PKCS7 are also the Aes defaults that Decrypt relies on. Changing either here
            // needs the same change there.
            aesAlg.Padding = PaddingMode.PKCS7;
            aesAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
            // Create an incryptor to perform the stream transform.
            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            // Create the streams used for encryption.
            using (MemoryStream msEncrypt = new MemoryStream()){
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)){
                    // With PKCS7 the output is the UTF-8 length rounded up to the next multiple of
                    // 16. For example, 5 bytes become 16 and 16 bytes become 32; 16 bytes
                    // Base64-encode to 24 characters.
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt)){
                        //Write all data to the stream.  
                        swEncrypt.Write(plainText);
                    }
                    // Read only after the writer is disposed. Disposing it closes the
                    // CryptoStream, which writes the final padded block; reading earlier would
                    // lose it.
                    encrypted = msEncrypt.ToArray();
                }
            }
        }

        // Return the encrypted bytes from the memory stream.
        return encrypted;
    }
    
     public static string Decrypt(string text)
    {
        byte[] Keys = System.Text.Encoding.Default.GetBytes(key);
        byte[] IVs = System.Text.Encoding.Default.GetBytes(iv);
        // Non-Base64 input throws FormatException here. A wrong key or altered data usually throws
        // CryptographicException from the padding check during ReadToEnd.
        return DecryptStringFromBytes_Aes(System.Convert.FromBase64String(text), Keys, IVs);
    }

    

    static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
    {
        // Check arguments.
        if (cipherText == null || cipherText.Length == 0)
            throw new ArgumentNullException("cipherText");
        if (Key == null || Key.Length == 0)
            throw new ArgumentNullException("Key");
        if (IV == null || IV.Length == 0)
            throw new ArgumentNullException("IV");

        // Declare the string used to hold
        // the decrypted text.
        string plaintext = null;

        // Create an Aes object
        // with the specified key and IV.
        using (Aes aesAlg = Aes.Create())
        {
            // Mode and padding stay at the Aes defaults, CBC and PKCS7, which match Encrypt.
            aesAlg.Key = Key;
            aesAlg.IV = IV;
            
            // Create a decryptor to perform the stream transform.
            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            // Create the streams used for decryption.
            using (MemoryStream msDecrypt = new MemoryStream(cipherText)){
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read)){
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
        }

        return plaintext;
    }
}
