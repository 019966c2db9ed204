namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// Whether the messages of a link are AES-encrypted, and the key (16, 24 or 32 bytes; a
    /// key of another length is padded with zeros or cut to the next of these sizes).
    /// </summary>
    public class EncryptionConfiguration
    {
        public bool Enabled { get; set; }
        public byte[] Key { get; set; }
    }
}
