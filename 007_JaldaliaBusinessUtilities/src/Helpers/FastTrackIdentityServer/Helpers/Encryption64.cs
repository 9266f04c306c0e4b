using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Utilities.Helpers.FastTrackIdentityServer.Helpers;

/// <summary>
/// Encrypt and Decrypt must use the same key string, because the cipher key is the MD5 hash of its
/// UTF-8 bytes.
/// </summary>
public class Encryption64
{
    private readonly ILogger<Encryption64> _logger;
    private readonly string _encryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

    public Encryption64()
    {
        _logger = LoggerFactory.Create(l => l.AddConsole()).CreateLogger<Encryption64>();
    }

    public Encryption64(string encryptionKey)
    {
        _encryptionKey = encryptionKey;
        _logger = LoggerFactory.Create(l => l.AddConsole()).CreateLogger<Encryption64>();
    }

    public Encryption64(ILogger<Encryption64> logger, string encryptionKey)
    {
        _encryptionKey = encryptionKey;
        _logger = logger;
    }

    public string Encrypt(string toEncrypt)
    {
        return Encrypt(toEncrypt, _encryptionKey);
    }

    public string Encrypt(string toEncrypt, string key)
    {
        using var hashProvider = MD5.Create();

        // Compute the key from the specified keyString.
        var keyArray = hashProvider.ComputeHash(Encoding.UTF8.GetBytes(key));
        // A null input throws here.
        var toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);


        using var tripleDes = new TripleDESCryptoServiceProvider
        {
            // Use ECB (Electronic Code Book) as the mode because it doesn't
            // rely on salt. Each block is encrypted with the same key and does not
            // use a random salt. By default the cipher mode is set to CBC (Cipher Block
            // Chaining), which means the same input becomes a different output
            // based on the input before it
            Key = keyArray,
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7
        };

        var cTransform = tripleDes.CreateEncryptor();
        // PKCS7 pads up to the next 8-byte block, always adding at least one byte: 5 bytes encrypt
        // to 8, and 8 bytes to 16 (24 Base64 characters).
        var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);


        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    public string Decrypt(string toDecrypt)
    {
        return Decrypt(toDecrypt, _encryptionKey);
    }

    public string Decrypt(string toDecrypt, string key)
    {
        try
        {
            // Null, empty or whitespace input returns an empty string instead of throwing.
            if (string.IsNullOrWhiteSpace(toDecrypt))
            {
                _logger.LogInformation("Encryption 64 --> Decrypt --> The To Decrypt Variable is Null, a Zero Length String, or Whitespaces!");
                return string.Empty;
            }

            byte[] keyArray;
            // Restores '+' characters that arrive as spaces, as happens when Base64 text passes
            // through URL query decoding.
            var toDecryptArray = Convert.FromBase64String(toDecrypt.Replace(" ", "+"));

            using var hashProvider = MD5.Create();

            // Compute the key from the specified keyString.
            keyArray = hashProvider.ComputeHash(Encoding.UTF8.GetBytes(key));


            using var tripleDes = new TripleDESCryptoServiceProvider
            {
                Key = keyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            var cTransform = tripleDes.CreateDecryptor();
            var resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

            return Encoding.UTF8.GetString(resultArray);
        }
        catch (Exception ex)
        {
            // Any failure, such as bad Base64, a wrong key or bad padding, is logged and the input
            // is returned unchanged rather than thrown.
            _logger.LogWarning(ex, "Error decrypting input string.");
            return toDecrypt;
        }
    }
}
