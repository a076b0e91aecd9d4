using System;
using System.Security.Cryptography;
using System.Text;

namespace GalviDex.Base
{
    /// <summary>Marks a form of which the main window holds one instance only.</summary>
    public interface IWTSingleMDIClient
    {
    }

    /// <summary>A step of the start-up (WTActivities) that can fail.</summary>
    public class WTActivity
    {
        public readonly WTActivities Activity;

        public WTActivity(WTActivities activity)
        {
            Activity = activity;
        }

        public override string ToString() => Activity.ToString();
    }

    public class WindowDescriptor
    {
        public IntPtr hwnd;
        public string WindowTitle;
        public Type WindowClassType;
    }

    /// <summary>Settings file of the program; nothing reads entries from it.</summary>
    public class WTIniFile
    {
        public readonly string FileName;

        public WTIniFile(string fileName)
        {
            FileName = fileName;
        }
    }

    public static class WTINIFileFactory
    {
        public static WTIniFile GetWTINIFile(string fileName) => new WTIniFile(fileName);
    }

    /// <summary>Marks a field of an argument class as a command-line argument.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ArgumentAttribute : Attribute
    {
        public readonly ArgumentType Type;
        public string ShortName;
        public string HelpText;

        public ArgumentAttribute(ArgumentType type)
        {
            Type = type;
        }
    }

    public static class Hashing
    {
        /// <summary>MD5 of the UTF-8 string as 32 upper-case hex digits.</summary>
        public static string ComputeMD5ForString(string s)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "");
        }
    }

    /// <summary>Enciphers the database password kept in the registry's connection string.</summary>
    public static class SymmetricCipher
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("WTConnectionString");

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            var aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(Environment.UserName + "@" + Environment.MachineName, Salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }

        public static string Cipher(string plainText)
        {
            using (var alg = CreateAlgorithm())
            using (var enc = alg.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText ?? "");
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decipher(string cipherText)
        {
            using (var alg = CreateAlgorithm())
            using (var dec = alg.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText ?? "");
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
