/*
 * Converts Guids to 22-character URL-safe Base64 strings and back, swapping '/' and '+' for '_'
 * and '-' and dropping or restoring the two '=' padding characters.
 */
using System;

public static class GuidEncoder
{
    public static Guid Decode(string encoded)
    {
        encoded = encoded.Replace("_", "/");
        encoded = encoded.Replace("-", "+");
        return new Guid(Convert.FromBase64String(encoded + "=="));
    }

    public static string Encode(string guidText)
    {
        return Encode(new Guid(guidText));
    }

    public static string Encode(Guid guid)
    {
        return Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
    }
}
