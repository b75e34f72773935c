namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Abstract interface ResultCallback.
    /// </summary>
    public interface ResultCallback<R> where R:Result
    {
        /// <summary>
        /// R must implement Result, so getStatus is available on every argument.
        /// </summary>
        void onResult(R arg_Result_1);
    }
}
