namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Interface Result.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Each result carries a Status that separates success from failure.
        /// </summary>
        Status getStatus();
    }
}
