/*
 * Trims a resolved signature and a key, joins them and hashes the joined text; a null or empty
 * signature gives an empty string.
 */
using System;
public class ZENREROEncrpyt
{
    public ZENREROEncrpyt()
    {
    }

    public static string GetEncrpytSignature(string key, string signature = null)
    {
        signature = NGCPluginUtils.GetSignature(signature);
        if (signature != null && signature.Length > 0)
        {
            signature = signature.Trim();
            key = key.Trim();
            // Signature comes first, then key: " abc " and " k" become "abck".
            signature = signature + key;

            signature = SolriRel.FLCryptography.GetHashSha256(signature);
            return signature;
        }
        return string.Empty;
    }
}
