/*
 * Runs ParameterCheck.CheckData on small messages against a WSDL. Check builds a message whose
 * root is named for the operation, in the namespace urn:openapi: followed by a version, and
 * validates it as data version 1.2. The WSDL comes from the test output folder unless a test
 * passes its own. A null result means the message fits; otherwise the error code and the first
 * element in ParameterErrorLst identify the fault.
 */
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk;

namespace BrowserLauncher.Tests;

public class ParameterCheckTests
{
    static ParameterError Check(string version, string elements, string operation = "AppReqTest", string wsdl = "ParameterCheck.wsdl")
    {
        var message = new XmlDocument();
        // The namespace carries the data version with a dash, so "1-1" checked against Version(1,
        // 2) produces DataVersionError.
        message.LoadXml($"<?xml version='1.0'?><{operation} xmlns='urn:openapi:{version}'>{elements}</{operation}>");
        return new ParameterCheck().CheckData(new Version(1, 2), Path.Combine(AppContext.BaseDirectory, wsdl), operation, message);
    }

    [Fact]
    public void AcceptsAMessageThatFitsTheWsdl()
    {
        Assert.Null(Check("1-2", "<Name>Launcher</Name><Count>10</Count>"));
        // a minimum length alone sets no maximum
        Assert.Null(Check("1-2", "<Note>any length</Note>", "AppReqNote"));
        // A negative Id and a decimal Scale are both accepted as in range.
        Assert.Null(Check("1-2", "<Id>-5</Id><Scale>1.5</Scale>", "AppReqNum"));
    }

    [Fact]
    public void ReadsTheFacetsOfASimpleTypeThatEndsTheDocument()
    {
        string wsdl = Path.GetTempFileName();
        // The simple type is the last definition before the closing tags, so reading its facets
        // has to run to the end of the document.
        File.WriteAllText(wsdl, "<?xml version='1.0'?><definitions xmlns='http://schemas.xmlsoap.org/wsdl/' xmlns:xs='http://www.w3.org/2001/XMLSchema'><types>\n"
            + "<xs:schema targetNamespace='urn:openapi:1-2'><xs:element name='AppReqPrint' type='TypeAppReqPrint'/>\n"
            + "<xs:complexType name='TypeAppReqPrint'><xs:sequence><xs:element name='Copies' type='TypeCopies'/></xs:sequence></xs:complexType>\n"
            + "<xs:simpleType name='TypeCopies'><xs:restriction base='xs:unsignedShort'><xs:maxInclusive value='99'/></xs:restriction></xs:simpleType>\n"
            + "</xs:schema></types></definitions>");

        // 100 is one past the maxInclusive of 99, so the check reports MaxError.
        Assert.Equal(ErrorCodeList.MaxError, Check("1-2", "<Copies>100</Copies>", "AppReqPrint", wsdl).ErrorCode);
        File.Delete(wsdl);
    }

    /// <summary>
    /// Each row gives the expected code and the element named first in the error list; a version
    /// mismatch names no element, so its row expects null.
    /// </summary>
    [Theory]
    [InlineData("1-2", "<Name>Launcher1</Name><Count>5</Count>", ErrorCodeList.LengthError, "Name")]
    [InlineData("1-2", "<Name>abc</Name><Count>11</Count>", ErrorCodeList.MaxError, "Count")]
    [InlineData("1-2", "<Name>abc</Name><Count>5</Count><Extra>1</Extra>", ErrorCodeList.NonWsdlElement, "Extra")]
    [InlineData("1-2", "<Name>abc</Name>", ErrorCodeList.NonXmlElement, "Count")]
    [InlineData("1-1", "<Name>abc</Name><Count>5</Count>", ErrorCodeList.DataVersionError, null)]
    [InlineData("1-2", "<Id>abc</Id><Scale>1.5</Scale>", ErrorCodeList.Overflow, "Id", "AppReqNum")]
    [InlineData("1-2", "<Id>5</Id><Scale>abc</Scale>", ErrorCodeList.Overflow, "Scale", "AppReqNum")]
    public void ReportsTheFaultAndItsElement(string version, string elements, ErrorCodeList code, string element, string operation = "AppReqTest")
    {
        ParameterError error = Check(version, elements, operation);

        Assert.Equal(code, error.ErrorCode);
        // The null-conditional operators turn a missing list into null, which matches the row
        // whose element is null.
        Assert.Equal(element, (error.ParameterErrorLst?[0] as ParameterError)?.ElementName);
    }
}
