/*
 * Holds the constraint settings for one parameter: a value type name, a member name, a pattern,
 * minimum and maximum bounds, a fixed length, a flag and a list, each read and written through a
 * plain property with no checks. Every field starts empty: null, zero, false, or an empty list.
 */
using System.Collections;

namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
    class WsdlParameter
    {
        /// <summary>
        /// Starts as an empty ArrayList so it can be enumerated before any setter runs; the setter
        /// accepts null and replaces it.
        /// </summary>
        private ArrayList arEnumBoolLst = new ArrayList();
        private long fixlen = 0;
        private string max = null;
        private string min = null;
        private bool numEnumflg = false;
        private string strMember = null;
        private string strPattern = null;

        private string strValueType = null;

        public ArrayList ArEnumBoolLst
        {
            set { this.arEnumBoolLst = value; }
            get { return this.arEnumBoolLst; }
        }
        public long Fixlen
        {
            set { this.fixlen = value; }
            get { return this.fixlen; }
        }
        public string Max
        {
            set { this.max = value; }
            get { return this.max; }
        }
        public string Min
        {
            set { this.min = value; }
            get { return this.min; }
        }
        public bool NumEnumflg
        {
            set { this.numEnumflg = value; }
            get { return this.numEnumflg; }
        }
        public string StrMember
        {
            set { this.strMember = value; }
            get { return this.strMember; }
        }
        public string StrPattern
        {
            set { this.strPattern = value; }
            get { return this.strPattern; }
        }
        public string StrValueType
        {
            set { this.strValueType = value; }
            get { return this.strValueType; }
        }
    }
}
