/*
 * Produces copies of the map shown in the add-in's task pane. captureImage screenshots the map
 * browser's on-screen area, stamps one image in each top corner and, when mapPackage is 0, a
 * scaled watermark, then puts the result on the clipboard. exportToPdf asks for a title, calls
 * captureImage and reads the bitmap back from the clipboard, which is the hand-off between the
 * two. It then writes the title, a line of text and the image as JPEG to a randomly named PDF on
 * the desktop and opens it. PrintBitmap prints a bitmap on one page to a printer chosen in a
 * dialog.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Microsoft.Office.Tools.Excel;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PeldaRix.Properties;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
namespace PeldaRix
{
    using AddInHost = global::AddInHost.AddInHost;
    public static class Export
    {
        /// <summary>
        /// The capture copies screen pixels, so anything drawn over the map browser at that moment
        /// is captured too. Any exception is swallowed, so callers get no signal that the capture
        /// failed.
        /// </summary>
        public static void captureImage()
        {
            AddInHost.ThisAddIn.monitize();

            try
            {
                System.Threading.Thread.Sleep(500);

                // The browser's Location is relative to its parent, so the parent's PointToScreen
                // converts it to the screen coordinates that CopyFromScreen needs.
                Point mapOrigin = AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.Parent.PointToScreen(AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.Location);

                Bitmap mapImage = new Bitmap(AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.Width, AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.Height);
                Graphics BitGraph = Graphics.FromImage(mapImage);


                BitGraph.CopyFromScreen(mapOrigin.X, mapOrigin.Y, 0, 0, AddInHost.ThisAddIn.TaskPaneControl1.MapBrowser.Size);

                // i1 and mapImage are the same bitmap, so everything drawn later through BitGraph
                // also appears in what is put on the clipboard.
                Image i1 = mapImage;



                Image logo = Resources.def689598__approved;


                BitGraph.DrawImage(logo, Point.Empty);

                Image logo2 = Resources.basic1301289__turned;


                // The second image starts 160 pixels left of the right edge, for example at x =
                // 640 on an 800-pixel-wide map.
                BitGraph.DrawImage(logo2, new Point(i1.Width - 160, 0));


                if (AddInHost.ThisAddIn.mapPackage == 0)
                {
                    Image logo3 = Resources.WatermarkFree;


                    // The watermark is scaled to the map's width, keeping its aspect ratio, and
                    // drawn from the vertical middle downward.
                    logo3 = FixedSize1(logo3, i1.Width);

                    BitGraph.DrawImage(logo3, new Point(0, i1.Height / 2));

                }


                Clipboard.SetImage(i1);
                BitGraph.Dispose();
            }
            catch
            { }
        }
        public static void PrintBitmap(Bitmap bitmap)
        {
            BitmapPrinter printer = new BitmapPrinter();
            printer.Picture = bitmap;
            PrintDocument printDocument = new PrintDocument();
            // The handler is attached before Print so that the PrintDocument calls
            // printer.PrintPage to render the page.
            printDocument.PrintPage += new PrintPageEventHandler(printer.PrintPage);
            PrintDialog printDialog = new PrintDialog { Document = printDocument };
            if (printDialog.ShowDialog() == DialogResult.OK)
            {

                printDocument.Print();
            }

        }
        /// <summary>
        /// Each character is an uppercase letter. 26 * NextDouble() lies in [0, 26), and flooring
        /// it and adding 65 gives a code from 'A' to 'Z': 0.5 gives 13 + 65 = 78, which is 'N'.
        /// </summary>
        static string RandomLetters(int length)
        {
            Random random = new Random();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65))));
            }
            return sb.ToString();
        }
        public static void exportToPdf()
        {
            // The ten random letters make a clash with an earlier export's file name unlikely.
            // FileMode.Create below overwrites any file that does clash.
            string fileName = "MapCopy-" + RandomLetters(10) + ".pdf";

            frmUserInput frm = new frmUserInput();
            frm.Text = "Details";
            frm.label1.Text = "Please enter a title(optional)";
            frm.textBox1.Text = "Map Copy";
            // The dialog's result is not checked, so the text box value is used however the dialog
            // closes.
            frm.ShowDialog();
            string title = frm.textBox1.Text;

            // If the capture fails, GetImage may return an older clipboard image, which ends up in
            // the PDF, or null, which is reported below.
            captureImage();
            Bitmap bm = (Bitmap)Clipboard.GetImage();

            Document doc =

    new Document(PageSize.Letter, 10, 10, 42, 35);
            try
            {
                // The writer is attached before Open so that everything added afterwards is
                // written to the file on the desktop.
                PdfWriter.GetInstance(doc,
                            new FileStream(AppDataLocator.GetDesktopPath() + @"\" + fileName,
                            FileMode.Create));
                doc.Open();
                iTextSharp.text.Font fnt = new
            iTextSharp.text.Font(
            iTextSharp.text.Font.HELVETICA, 18, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);

                Paragraph p = new Paragraph(title, fnt);
                Paragraph para2 = new Paragraph("This Map was generated by EvroVo- Try it for free at http://www.vendor.example/");

                doc.Add(p);
                doc.Add(para2);

                MemoryStream jpeg = new MemoryStream();
                // The bitmap is re-encoded as JPEG bytes in memory for iTextSharp's
                // Image.GetInstance. A null bitmap from the clipboard throws here and reaches the
                // general catch.
                bm.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
                iTextSharp.text.Image myImage = iTextSharp.text.Image.GetInstance(jpeg.ToArray());
                // ScaleToFit keeps the aspect ratio within 500 by 800 points, so a 1000×600 image
                // becomes 500×300.
                myImage.ScaleToFit(500, 800);
                doc.Add(myImage);


                // The document is closed, and so written out, before the viewer opens the file.
                doc.Close();
                Process.Start(AppDataLocator.GetDesktopPath() + @"\" + fileName);

            }
            catch (DocumentException de)
            {
                // Each failure is shown to the user in a message box, and the finally block then
                // closes the document.
                MessageBox.Show(de.Message);
            }
            catch (IOException ioe)
            {
                MessageBox.Show(ioe.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                doc.Close();
            }



        }

        /// <summary>
        /// Returns a new bitmap Width pixels wide whose height keeps the source's aspect ratio.
        /// HeightPercent is height/width × 100, so a 400×100 source gives 25, and a Width of 800
        /// gives NewHeight 200.
        /// </summary>
        static Image FixedSize1(System.Drawing.Image Image, double Width)
        {
            int SourceWidth;
            int SourceHeight;
            double HeightPercent;
            double NewHeight;

            Bitmap newImage;
            Graphics imageHandler;

            SourceWidth = Image.Width;
            SourceHeight = Image.Height;

            HeightPercent = ((Convert.ToDouble(SourceHeight) / Convert.ToDouble(SourceWidth)) * 100);

            NewHeight = Width / 100.0 * HeightPercent;

            newImage = new System.Drawing.Bitmap(Convert.ToInt32(Width), Convert.ToInt32(NewHeight));
            imageHandler = Graphics.FromImage(newImage);

            imageHandler.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            imageHandler.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            imageHandler.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            Rectangle rect = new Rectangle(0, 0, Convert.ToInt32(Width), Convert.ToInt32(NewHeight));

            // The whole source, in pixels, is stretched into the destination rectangle using the
            // high-quality settings set above.
            imageHandler.DrawImage(Image, rect, 0, 0, SourceWidth, SourceHeight, GraphicsUnit.Pixel);
            imageHandler.Dispose();

            return newImage;
        }

        /// <summary>
        /// Carries the bitmap to the PrintPage handler. The picture is drawn at the Graphics origin
        /// at its own size and printing stops after one page, so a picture larger than the page is
        /// clipped, not split.
        /// </summary>
        private sealed class BitmapPrinter
        {
            public Bitmap Picture;

            public void PrintPage(object sender, PrintPageEventArgs ev)
            {
                ev.Graphics.DrawImage(Picture, Point.Empty);
                ev.HasMorePages = false;
            }
        }
    }
}
