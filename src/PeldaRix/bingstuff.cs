/*
 * Checks a key by appending it to a looked-up request string, downloading and parsing the XML
 * reply, and reading a nested element's value. Only one specific exception message makes the check
 * fail; the constructor runs license validation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Interop.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    public class bingstuff
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckKey(string key)
        {
            // Reaching the return means the download, parse and every element lookup succeeded.
            try {
                string str = AppConstants.StringLookup.GetString(29290) + key;
                WebClient wc = new WebClient();
                XElement xelement = XElement.Parse(wc.DownloadString(str));
                XNamespace ns = AppConstants.StringLookup.GetString(23378);
                // FirstOrDefault yields null when no match exists, so the next line then throws
                // and control passes to the catch.
                XElement addr = (from t in xelement.Descendants(ns + AppConstants.StringLookup.GetString(23486)) select t).FirstOrDefault();
                XElement formattedAddr = addr.Element(ns + AppConstants.StringLookup.GetString(24088)).Element(ns + AppConstants.StringLookup.GetString(24122));
                string formattedAddrVal = formattedAddr.Value;
                return true;
            }
            catch(Exception ex) {
                // Only this exact message yields false; any other exception, including a missing
                // element, returns true.
                if(ex.Message == AppConstants.StringLookup.GetString(29422)) {
                    return false;
                }
                return true;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bingstuff()
        {
            // Runs on every construction, so a failed license check throws before the instance can
            // be used.
            LicenseManager.Validate(typeof(bingstuff));
        }
    }
}
