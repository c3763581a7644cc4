/*
 * Exposes a COM-visible entry point whose Map and DataSets properties return objects only when the
 * add-in runs as the Developer edition, and null otherwise. DataSets creates, finds, deletes and
 * toggles data sets by wrapping a fresh DataTableCollection on each call. Pins maps numeric pin
 * icon codes to display names, in both directions, from a fixed table. EvrovoLicensing reads a
 * license key from the ini file that AppDataLocator points to and asks ActivationHelper whether
 * the license checks out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Data;


namespace PeldaRix
{
    using AddInHost = global::AddInHost.AddInHost;   
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class API : IAddInVSTO
    {
        private Map map = new Map();
        /// <summary>
        /// Each get rechecks the edition. Map returns the same instance every time, while the
        /// DataSets getter builds a new wrapper on every call.
        /// </summary>
        public Map Map { get => AddInHost.ThisAddIn.evrovoVersion != ThisAddIn.EvrovoVersion.Developer ? null : map; }
        public DataSets DataSets { get =>  AddInHost.ThisAddIn.evrovoVersion != ThisAddIn.EvrovoVersion.Developer ? null : new DataSets(); }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DataSets
    {
        public DataSet Create(
            string name = "",
            string worksheet = "",
            int pinIcon = -1,
            string dataRange = "",
            int latitudeColumn = -1,
            int longitudeColumn = -1,
            int labelColumn = -1,
            int numericColumn = -1,
            int dataType = 1,
            bool enabled = true,
            bool firstRowHeadings = true)
        {
            // Name uniqueness is checked only for a non-empty name, so an empty or null name skips
            // the lookup. A name clash returns null rather than throwing.
            if (name != null && name != "")
            {
                DataTableCollection evrovoData = new DataTableCollection();
                if (evrovoData.ContainsTable(name))
                    return null;
            }
            DataSet dataSet = new DataSet();
            dataSet.Name = name;
            dataSet.Worksheet = worksheet;

            dataSet.PinIcon = pinIcon;
            dataSet.DataRange = dataRange;
            // Any negative column, not just the -1 default, is stored as -1. For example,
            // latitudeColumn -5 becomes -1, while 0 stays 0. pinIcon and dataType are stored
            // without any check.
            dataSet.LatitudeColumn = latitudeColumn < 0 ? -1 : latitudeColumn;
            dataSet.LongitudeColumn = longitudeColumn < 0 ? -1 : longitudeColumn;
            dataSet.LabelColumn = labelColumn < 0 ? -1 : labelColumn;
            dataSet.NumericColumn = numericColumn < 0 ? -1 : numericColumn;

            dataSet.DataType = dataType;
            dataSet.Enabled = enabled;
            dataSet.FirstRowHeadings = firstRowHeadings;

            return dataSet;
        }

        public DataSet Find(string name)
        {
            // Whatever FindByName returns, including the result for no match, goes straight into
            // the DataSet constructor, and this method adds no check of its own.
            return new DataSet(new DataTableCollection().FindByName(name));
        }

        public void Delete(string name)
        {
            new DataTableCollection().RemoveByName(name);
        }

        public void DisableAll()
        {
            DataTableCollection md = new DataTableCollection();
            // Each table is saved as soon as its flag changes, so an exception partway through
            // leaves the earlier tables already changed.
            foreach (EvrovoDataTable d in md)
            {
                d.enabled = false;
                d.Save();
            }
        }

        public void EnableAll()
        {
            DataTableCollection md = new DataTableCollection();
            foreach (EvrovoDataTable d in md)
            {
                d.enabled = true;
                d.Save();
            }
        }
    }

    public static class Pins
    {
        /// <summary>
        /// Keys are pin icon codes and are not contiguous, so IsPinValid is needed to test a code.
        /// For example, 4 is valid and 3 is not.
        /// </summary>
        static Dictionary<int, String> pins;

        static Pins()
        {
            pins = new Dictionary<int, string>();
            pins.Add(0,"Yellow Pin");
            pins.Add(2,"White Pin");
            pins.Add(4,"Red Pin");
            pins.Add(36,"Parking Pin");
            pins.Add(21,"Fire Pin");
            pins.Add(31,"Lodging Pin");
            pins.Add(34,"Medical Pin");
            pins.Add(9,"Blue Pin");
            pins.Add(10, "Blue Diamond Pin");
            pins.Add(22,"Gas Pin");
            pins.Add(40,"Restaurant Pin");
            pins.Add(11,"Blue Square Pin");
            pins.Add(12,"Blue Triangle Pin");
            pins.Add(13,"Blue Circle Pin");
            pins.Add(14,"Blue Star Pin");
            pins.Add(46, "Purple Pin");
            pins.Add(47, "Orange Pin");
            pins.Add(48, "Emergency Pin");
            pins.Add(49, "Boating Pin");
            pins.Add(50, "Hunting Pin");
            pins.Add(51, "Gas Cylinder Pin");
        }

        public static bool IsPinValid(int pinNo)
        {
            return pins.ContainsKey(pinNo);                
        }

        public static string GetPinName(int pinNo)
        {
            if (IsPinValid(pinNo))
                return pins[pinNo];
            return null;
        }

        public static int GetPinNo(string pin)
        {
            // The reverse lookup is a linear, case-sensitive scan. With no match, FirstOrDefault
            // yields the default pair (0, null), and since every stored name is non-null a real
            // match never equals it. So "Red Pin" gives 4, while "red pin" or null gives -1.
            KeyValuePair<int,string> kvp = pins.FirstOrDefault(x => x.Value == pin);
            if (kvp.Equals(default(KeyValuePair<int, string>)))
                return -1;
            return kvp.Key;
        }
    }

    public class EvrovoLicensing
    {

        /// <summary>
        /// Returns true whenever the ini file exists, after reading the key from it, without
        /// checking that the key is valid; isLicensed does that check.
        /// </summary>
        public static bool loadLicense()
        {
            bool returnVal = false;
            if (File.Exists(AppDataLocator.GetEvrovoIni()))
            {
                ActivationHelper.ReadLicenseKey(AppDataLocator.GetEvrovoIni());
                return true;
            }
            return returnVal;
        }

        // Returns true if licensed, false if not
        public static bool isLicensed()
        {
            bool returnval = false;
            if (ActivationHelper.CheckLicense())
            {
                returnval = true;                
            }
            else if (File.Exists(AppDataLocator.GetEvrovoIni()))    // Check for ini location - just in case machine wasn't registered before
            {
                // The key read here is what the second CheckLicense call tests. If the ini file is
                // missing or its key still fails, the result stays false.
                ActivationHelper.ReadLicenseKey(AppDataLocator.GetEvrovoIni());
                if (ActivationHelper.CheckLicense())
                {
                    returnval = true;
                }
            }
            return returnval;
        }

    }
}
