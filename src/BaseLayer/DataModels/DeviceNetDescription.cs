using System.Collections;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
  /// <summary>
  /// Test IF class list for using the device. 
  /// </summary>
  public class DeviceNetDescription
  {
    /// <summary>IP Address. </summary>
    private string m_IPAddress;
    /// <summary>Mac Address. </summary>
    private string m_MacAddress;
    /// <summary>Port information DB. </summary>
    public Hashtable m_Ports = new Hashtable();

    /// <summary>
    /// Complete the copy of the object. 
    /// </summary>
    /// <returns>Complete the copy of the object. </returns>
    public DeviceNetDescription Clone()
     {
        DeviceNetDescription clone = new DeviceNetDescription();
        if (m_IPAddress != null)
        {
          clone.IPAddress = (string)m_IPAddress.Clone();
        }
        if (m_MacAddress != null)
        {
          clone.MacAddress = (string)m_MacAddress.Clone();
        }
        // m_Ports is a public field and can be set to null. If it is, the clone keeps its own new
        // empty table rather than null.
        if (m_Ports != null)
        {
          // This is a shallow copy. The clone gets its own table, but the port objects in it are
          // the same instances as in the original.
          clone.m_Ports = (Hashtable)m_Ports.Clone();
        }
        return clone;
      }

    /// <summary>
    /// Method to generate information in the text format. 
    /// </summary>
    /// <returns>Information text of generation. </returns>
      public override string ToString() {
        string description = "";
        // Null fields print as a bare null, while an empty string prints as "[]", so the two can
        // be told apart.
        description += "IPAddress=" + (m_IPAddress == null ? "null" : "[" + m_IPAddress + "]") + ", MacAddress=" + (m_MacAddress == null ? "null" : "[" + m_MacAddress + "]") + ", m_Ports=";

        if (m_Ports == null) {
          description += "null";
          return description;
        }

        object port;
        // Each key is cast to string, so a non-string key throws InvalidCastException. Hashtable
        // order is unspecified, so the port order in the text can vary.
        foreach (string key in m_Ports.Keys)
        {
          port = m_Ports[key];
          description += "[" + key + ":" + (port == null ? "null" : port.ToString()) + "] " ;
        }

        return description;
      }

    /// <summary>IPAddress acquisition / configuration. </summary>
    public string IPAddress {
        get {
          return m_IPAddress;
        }
        set {
          m_IPAddress = value;
        }
      }
    /// <summary>MacAddress acquisition / configuration. </summary>
    public string MacAddress 
    {
        get {
          return m_MacAddress;
        }
        set {
          m_MacAddress = value;
        }
      }
  }
}
