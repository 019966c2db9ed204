/*
 * Checks a key string against fixed character-position rules and returns true only when every rule
 * holds.
 */
using System;
using System.Security.Cryptography;

namespace Dratara.Licensing
{
    public static class SecretKey
    {
        public static bool Validate(string secretKey)
        {
            // Short-circuit order matters: '@' at index 10 ensures length of at least 11 before
            // secretKey[1] is read, and LastIndexOf('g') > 0 keeps the index minus one from going
            // negative.
            return 
                secretKey.IndexOf('@') == 10 &&
                secretKey.EndsWith("pl") &&
                secretKey[1] == 'c' &&
                secretKey.LastIndexOf('g') > 0 &&
                secretKey[secretKey.LastIndexOf('g') - 1] == 'o';

        }
    }
}
