namespace QUADETOR
{
    /// <summary>
    /// Sizes shared by the structure encoders.
    /// </summary>
    public static class Constants
    {
        public const int BYTES_IN_UINT32 = 4;
    }
}
