// Stand-in for the Office core object model (Microsoft.Office.Core), which can't be had here: the
// workbook's custom document properties and the enums the add-in names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Keeps custom document properties in a list, found by name ignoring case or by 1-based
    /// number, and runs a callback on each add or value change.
    /// </summary>
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }

    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4 }

    public class DocumentProperty
    {
        private readonly Action changed;
        private object value;

        internal DocumentProperty(string name, object value, Action changed)
        {
            Name = name;
            this.value = value;
            this.changed = changed;
        }

        public string Name { get; }

        public object Value
        {
            get => value;
            set
            {
                this.value = value;
                changed();
            }
        }
    }

    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> items = new List<DocumentProperty>();
        private readonly Action changed;

        public DocumentProperties(Action changed)
        {
            this.changed = changed;
        }

        public int Count => items.Count;

        /// <summary>By name or by 1-based number; an unknown one throws, as Office does.</summary>
        public DocumentProperty this[object index]
        {
            get
            {
                var property = index is string name ? items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    : items.ElementAtOrDefault(Convert.ToInt32(index) - 1);
                if (property == null)
                {
                    throw new COMException("No document property '" + index + "'.");
                }
                return property;
            }
        }

        /// <summary>Adds a property; a name already in use throws, as Office does.</summary>
        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            if (items.Any(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new COMException("A document property named '" + Name + "' already exists.");
            }
            // This stub ignores LinkToContent, Type and LinkSource and keeps Value as passed;
            // Office sets the property's type from Type.
            var property = new DocumentProperty(Name, Value, changed);
            items.Add(property);
            changed();
            return property;
        }

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }
}
