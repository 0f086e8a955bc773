/*
 * Captures the primary screen into a 32-bit bitmap and offers to save it as a PNG, with the save
 * dialog starting in the desktop folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TrayUtil
{
    public static class ScreenShot
    {
        public static void MakeScreenshot()
        {
            Bitmap image = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, PixelFormat.Format32bppArgb);

            Graphics graphics = Graphics.FromImage(image);
            graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, 0, 0, Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy);

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = false;
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.Filter = "Png| *.png";
            // If the dialog is cancelled nothing is written; the bitmap, the graphics object and
            // the dialog are disposed either way.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                image.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);

            image.Dispose();
            graphics.Dispose();
            saveFileDialog.Dispose();
        }
    }
}
