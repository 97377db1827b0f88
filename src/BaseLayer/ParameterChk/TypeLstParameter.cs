/*
 * Keeps three strings given once to the constructor and exposes them through get-only properties,
 * so an instance never changes after construction.
 */
namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
    class TypeLstParameter
    {
        private string strLstMember = null;
        private string strMember = null;
        private string strType = null;

        /// <summary>
        /// The arguments are stored as given, with no null checks, and their order differs from the
        /// field order: the second becomes StrType and the third StrLstMember.
        /// </summary>
        public TypeLstParameter(string strMember, string strType, string strLstMember)
        {
            this.strMember = strMember;
            this.strType = strType;
            this.strLstMember = strLstMember;
        }

        public string StrLstMember
        {
            get { return this.strLstMember; }
        }
        public string StrMember
        {
            get { return this.strMember; }
        }
        public string StrType
        {
            get { return this.strType; }
        }
    }
}
