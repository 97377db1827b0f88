using System;

namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
    /// <summary>
    /// Parameter check error code list
    /// </summary>
    public enum ErrorCodeList:int
    {
        /// <summary>No. 0 Data version error</summary>
        DataVersionError = 0,
        /// <summary>No. 1 WSDL version error</summary>
        WsdlVersionError = 1,
        /// <summary>No. 2 Element not in WSDL</summary>
        NonWsdlElement = 2,
        /// <summary>No. 3 Element not in XML</summary>
        NonXmlElement = 3,
        /// <summary>No. 4 Maximum value exceeded</summary>
        MaxError = 4,
        /// <summary>No. 5 Less than minimum value</summary>
        MinError = 5,
        /// <summary>No. 6 Out of range</summary>
        Overflow = 6,
        /// <summary>No. 7 Required element does not exist</summary>
        NoExist = 7,
        /// <summary>No. 8 There is an abnormality in the data length</summary>
        LengthError = 8,
        /// <summary>No. 9 Contains invalid characters</summary>
        InvalidChar = 9,
        /// <summary>No. 10 Contains multiple character strings</summary>
        MaltiError = 10,
        /// <summary>No. 11 Array error</summary>
        ArrayError = 11,
        /// <summary>No. 12 Value is not numeric</summary>
        NumericFormatError = 12,
        /// <summary>No. 13 Operation name does not match</summary>
        OperationNameUnmatch =13,
        /// <summary>No. 14 Unidentified error</summary>
        Unidentified = 14
    }
}
