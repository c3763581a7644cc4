// Stand-ins for the Word, Outlook and PowerPoint object models (Microsoft.Office.Interop.Word, .Outlook,
// .PowerPoint), which can't be had here and which nothing here runs: the interfaces and members the
// add-in's export handlers call, so they compile. The code reaches these programs through COM class ids
// (hidden, or needing COM, which Mono lacks), so no object ever implements them.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    // COM-imported, with the type library's interface ids, as in the interop: the callers leave out
    // `ref` on Add, Range and PasteSpecial, which C# allows only on COM-imported interfaces.
    [ComImport, Guid("00020970-0000-0000-C000-000000000046")]
    public interface Application
    {
        Documents Documents { get; }

        bool Visible { get; set; }
    }

    [ComImport, Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents
    {
        Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible);
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface _Document
    {
        Range Range(ref object Start, ref object End);
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface Document : _Document
    {
    }

    [ComImport, Guid("0002095E-0000-0000-C000-000000000046")]
    public interface Range
    {
        void PasteSpecial(ref object IconIndex, ref object Link, ref object Placement, ref object DisplayAsIcon, ref object DataType, ref object IconFileName, ref object IconLabel);
    }
}

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public interface Application
    {
        /// <summary>The new item; `object` in the interop, which callers see as dynamic (embedded
        /// interop types), so the add-in assigns it to a MailItem uncast.</summary>
        dynamic CreateItem(OlItemType ItemType);
    }

    public interface MailItem
    {
        Attachments Attachments { get; }

        void Save();

        void Display(object Modal = null);
    }

    public interface Attachments
    {
        Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null);
    }

    public interface Attachment
    {
        string FileName { get; }

        PropertyAccessor PropertyAccessor { get; }
    }

    public interface PropertyAccessor
    {
        object GetProperty(string SchemaName);

        void SetProperty(string SchemaName, object Value);
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutText = 2 }

    public enum PpPasteDataType { ppPasteDefault = 0 }

    public interface Application
    {
        Presentations Presentations { get; }
    }

    public interface Presentations
    {
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
    }

    public interface Presentation
    {
        Master SlideMaster { get; }

        Slides Slides { get; }
    }

    public interface Master
    {
        CustomLayouts CustomLayouts { get; }
    }

    public interface CustomLayouts
    {
        /// <summary>By number; a Variant in the interop, so the add-in passes a PpSlideLayout.</summary>
        CustomLayout this[object Index] { get; }
    }

    public interface CustomLayout
    {
    }

    public interface Slides
    {
        Slide AddSlide(int Index, CustomLayout pCustomLayout);
    }

    public interface Slide
    {
        Shapes Shapes { get; }
    }

    public interface Shapes
    {
        Shape this[object Index] { get; }

        void PasteSpecial(PpPasteDataType DataType, MsoTriState DisplayAsIcon, string IconFileName, int IconIndex, string IconLabel, MsoTriState Link);
    }

    public interface Shape
    {
        TextFrame TextFrame { get; }
    }

    public interface TextFrame
    {
        TextRange TextRange { get; }
    }

    public interface TextRange
    {
        string Text { get; set; }

        Font Font { get; }
    }

    public interface Font
    {
        string Name { get; set; }

        float Size { get; set; }
    }
}
