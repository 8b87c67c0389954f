/*
 * Fills Windows Forms combo boxes with the machine's network adapters and with each adapter's
 * unicast addresses, and uses WMI to set an adapter's static IP address or read its speed.
 * FindNetworkInterfaces fills the adapter list, and ShowAddresses casts the selected item back to
 * a NetworkInterface and lists its addresses through GetAddressesForInterface. NetworkToolsWMI
 * finds the adapter by its GUID string and opens a new root\CIMV2 connection on every call.
 * InterfaceEventArgs carries an address and a subnet as strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.ServiceProcess;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Servers
{
  public class NetworkInterfaces
  {
    public static void FindNetworkInterfaces(ComboBox cbInterfaces)
    {
      NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

      // The combo shows each adapter's Description property, but each item is still the
      // NetworkInterface object, which ShowAddresses casts back.
      cbInterfaces.DisplayMember = "Description";

      foreach (NetworkInterface ifs in interfaces)
      {
        cbInterfaces.Items.Add(ifs);

      }

      // Setting index 0 needs at least one item; on an empty list it raises
      // ArgumentOutOfRangeException.
      cbInterfaces.SelectedIndex = 0;


    }

    public static List<IPAddress> GetAddressesForInterface(NetworkInterface adapter)
    {
      List<IPAddress> ret = new List<IPAddress>();

      foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
      {
        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
        {
          ret.Add(ip.Address);
        }
      }

      foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
      {
        if (ip.Address.AddressFamily == AddressFamily.InterNetworkV6)
        {
          ret.Add(ip.Address);
        }
      }

      return ret;
    }

    /// <summary>
    /// Fills the address drop-down with the addresses of the adapter chosen in the other one.
    /// </summary>
    public static void ShowAddresses(ComboBox cbInterfaces, ComboBox cbAddresses)
    {
      // Search a valid index of selection
      if (cbInterfaces.SelectedIndex >= 0 && cbInterfaces.SelectedIndex < cbInterfaces.Items.Count)
      {
        // Reset the address list
        cbAddresses.SelectedIndex = -1;
        cbAddresses.Items.Clear();

        // Load the addresses for this interface
        try
        {
          List<IPAddress> addresses = NetworkInterfaces.GetAddressesForInterface((NetworkInterface)cbInterfaces.SelectedItem);
          cbAddresses.Items.Clear();
          cbAddresses.Items.AddRange(addresses.ToArray());
        }
        catch(Exception)
        {
          // If the addresses cannot be read, the address list is left empty with nothing selected.
          return;
        }

        // Select the default value
        if (cbAddresses.Items.Count > 0)
        {
          cbAddresses.SelectedIndex = 0;
        }
      }
    }

    
  }

  public class InterfaceEventArgs : EventArgs
  {
    public string NewAddress { get; set; }
    public string NewSubnet { get; set; }

    public InterfaceEventArgs(string address, string subnet)
    {
      NewAddress = address;
      NewSubnet = subnet;
    }    
  }

   internal class NetworkToolsWMI
   {
     private string InterfaceGUID { get; set; }
     private ManagementScope Scope { get; set; }
     private ManagementObjectSearcher Searcher { get; set; }

     public NetworkToolsWMI(string interfaceGUID)
     {
       InterfaceGUID = interfaceGUID;
     }

     private void InitWMI()
     {
       Scope = new ManagementScope(@"root\CIMV2");
       Scope.Connect();

       Searcher = new ManagementObjectSearcher();

       Searcher.Scope = Scope;
     }

     /// <summary>
     /// Doubles backslashes and puts a backslash before double quotes so the GUID can sit inside
     /// the double-quoted WQL literal, for example a\b becomes a\\b; null passes through unchanged.
     /// </summary>
     private static string EscapeWql(string value)
     {
       if (value == null)
       {
         return null;
       }
       return value.Replace(@"\", @"\\").Replace("\"", "\\\"");
     }

     public void SetIPAndSubnet(string IP, string Subnet)
     {
       InitWMI();

       Searcher.Query.QueryString = string.Format(@"SELECT * FROM Win32_NetworkAdapterConfiguration WHERE SettingID=""{0}""", EscapeWql(InterfaceGUID));


       // Every configuration matching the GUID gets EnableStatic with one-element arrays holding
       // the given address and mask.
       foreach (ManagementObject obj in Searcher.Get())
       {
         ManagementBaseObject inputObj = obj.GetMethodParameters("EnableStatic");
         inputObj["IPAddress"] = new string[] { IP };
         inputObj["SubnetMask"] = new string[] { Subnet };

         obj.InvokeMethod("EnableStatic", inputObj, null);
         obj.Dispose();
       }

       Searcher.Dispose();
     }

     public long GetInterfaceSpeed()
     {
       InitWMI();

       Searcher.Query.QueryString = string.Format(@"SELECT * FROM Win32_NetworkAdapter WHERE GUID=""{0}""", EscapeWql(InterfaceGUID));
      
       // Stays 0 if no adapter matches; if several match, the last one wins. WMI gives Speed in
       // bits per second, and Convert.ToInt64 turns a null value into 0.
       long speed = 0;

       foreach (ManagementObject obj in Searcher.Get())
       {
         object value = obj.GetPropertyValue("Speed");
         speed = Convert.ToInt64(value);        
       }

       Searcher.Dispose();
       return speed;
     }
   }
}
