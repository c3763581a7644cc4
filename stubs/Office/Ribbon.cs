// Stand-in for the VSTO ribbon designer classes (Microsoft.Office.Tools.Ribbon), which can't be had
// here: ribbons, tabs, groups and controls holding their state, and the events the host raises on them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonBoxStyle { Horizontal, Vertical }

    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }

    /// <summary>What an add-in hands the host as its ribbons.</summary>
    public interface IRibbonExtension
    {
        /// <summary>Raises Load, as Office does once the ribbon is shown.</summary>
        void PerformLoad();
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonBox CreateRibbonBox() => new RibbonBox();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
        public RibbonDropDown CreateRibbonDropDown() => new RibbonDropDown();
        public RibbonDropDownItem CreateRibbonDropDownItem() => new RibbonDropDownItem();
        public RibbonEditBox CreateRibbonEditBox() => new RibbonEditBox();
        public RibbonLabel CreateRibbonLabel() => new RibbonLabel();
        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();
    }

    public abstract class RibbonBase : Component, IRibbonExtension
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public event RibbonUIEventHandler Load;

        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());

        /// <summary>
        /// SuspendLayout and ResumeLayout do nothing in this stub, whereas in VSTO they hold back
        /// and then redo the ribbon's layout while the generated designer code builds it.
        /// </summary>
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }
    }

    /// <summary>The ribbons of an add-in, found by type (the generated Globals.Ribbons).</summary>
    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>The add-in's ribbon of this type, created on first use.</summary>
        protected T GetRibbon<T>() where T : RibbonBase, new()
        {
            return factory.Ribbons.OfType<T>().FirstOrDefault() ?? new T();
        }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public object Tag { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }

        public bool ShowLabel { get; set; } = true;

        public string SizeString { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public string Label { get; set; }

        public bool Visible { get; set; } = true;

        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public string Label { get; set; }

        public bool Visible { get; set; } = true;

        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonBox : RibbonControl
    {
        public RibbonBoxStyle BoxStyle { get; set; }

        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public RibbonControlSize ControlSize { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>Raises Click as Office does when the user clicks the button.</summary>
        public virtual void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonToggleButton : RibbonButton
    {
        public bool Checked { get; set; }

        /// <summary>Flips Checked, then raises Click, as Office does.</summary>
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }

        public object Tag { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        private int selectedItemIndex;

        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();

        /// <summary>An index outside the items throws, as VSTO does.</summary>
        public int SelectedItemIndex
        {
            get => selectedItemIndex;
            set
            {
                if (value < 0 || value >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                selectedItemIndex = value;
            }
        }

        public RibbonDropDownItem SelectedItem => Items.Count == 0 ? null : Items[selectedItemIndex];

        public event RibbonControlEventHandler SelectionChanged;

        /// <summary>Selects an item and raises SelectionChanged, as Office does when the user picks it.</summary>
        public void PerformSelect(int index)
        {
            SelectedItemIndex = index;
            SelectionChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }

        public event RibbonControlEventHandler TextChanged;

        /// <summary>Sets the text and raises TextChanged, as Office does when the user leaves the box.</summary>
        public void PerformTextChanged(string text)
        {
            Text = text;
            TextChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonSeparator : RibbonControl
    {
    }
}
