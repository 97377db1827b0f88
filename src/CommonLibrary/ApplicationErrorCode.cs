using System.Diagnostics.CodeAnalysis;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    /// <summary>
    /// Error code definitions are gathered.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Target spec.")]
    public class ApplicationErrorCode
    {
        #region Cloud Mobile Common Library error code
        /// <summary>
        /// ErrorInfo error code
        /// </summary>
        public const string ERRORINFO_CODE = "1";
        #endregion

        /// <summary>
        /// No instancing is allowed.
        /// </summary>
        private ApplicationErrorCode()
        {
        }
    }
}
