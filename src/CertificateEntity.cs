namespace Cyleno.Setup.EMSetup
{
    /// <summary>
    /// We need to separate certificate hash and name in order to prevent merging two different certificates with same names
    /// </summary>
    public class CertificateEntity
    {
        /// <summary>
        /// Display name and hash are kept as separate fields.
        /// </summary>
        public string DisplayName { get; set; }
        public string Hash { get; set; }
    }
}
