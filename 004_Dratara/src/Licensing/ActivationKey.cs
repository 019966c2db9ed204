namespace Dratara.Licensing
{
    /// <summary>
    /// Checks an activation key. An activation key is an activation identifier
    /// (ActivationIdentifier) made for the connected hardware key and for the number of the
    /// product key it activates.
    /// </summary>
    public static class ActivationKey
    {
        /// <summary>
        /// On success hwKey receives the hardware key the activation key was made for.
        /// </summary>
        internal static bool ValidateKey(string activationKey, string productKey, ref string hwKey)
        {
            return ActivationIdentifier.ValidateKey(activationKey, ref hwKey) &&
                ActivationIdentifier.GetKeyNumber(activationKey) == ProductKey.GetKeyNumber(productKey);
        }
    }
}
