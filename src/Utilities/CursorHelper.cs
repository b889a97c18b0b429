/*
 * Renders a WPF element into a PNG and wraps it in an in-memory cursor file to build a Cursor. The
 * element is re-arranged for rendering, then given back its previous size.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AlveVan.Utilities
{
    public class CursorHelper
    {
        public static Cursor CreateCursor(UIElement element, Point hotSpot)
        {
            // Coordinates are truncated, so (3.7, 2.9) becomes (3, 2).
            return CreateCursor(element, (int)hotSpot.X, (int)hotSpot.Y);
        }

        public static Cursor CreateCursor(UIElement element, int xHotSpot = 0, int yHotSpot = 0, int width = 96, int height = 96)
        {
            // A null element gives a null cursor instead of throwing.
            if (element == null) { return null; }

            Size previousSize = element.RenderSize; // snapshot
            // Layout size is the bitmap minus the hotspot offset; with the defaults that is 96 by
            // 96.
            element.Arrange(new Rect(new Point(), new Size(width - xHotSpot, height - yHotSpot)));

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            using (MemoryStream png = new MemoryStream())
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(png);

                // Six-byte header: reserved zero, type 2 for a cursor, one image.
                ms.Write(BitConverter.GetBytes((short)0), 0, sizeof(short));
                ms.Write(BitConverter.GetBytes((short)2), 0, sizeof(short));
                ms.Write(BitConverter.GetBytes((short)1), 0, sizeof(short));
                // Width and height each get one byte.
                ms.WriteByte((byte)width);
                ms.WriteByte((byte)height);
                ms.WriteByte(0);
                ms.WriteByte(0);
                // Only two bytes of each int hotspot value are written.
                ms.Write(BitConverter.GetBytes(xHotSpot), 0, sizeof(short));
                ms.Write(BitConverter.GetBytes(yHotSpot), 0, sizeof(short));
                ms.Write(BitConverter.GetBytes((int)png.Length), 0, sizeof(int));
                // Image data starts after the 6-byte header and one 16-byte entry, at offset 22.
                ms.Write(BitConverter.GetBytes(22), 0, sizeof(int));
                png.WriteTo(ms);
                // Rewind so Cursor reads from the start.
                ms.Position = 0;

                // Restore arrange
                element.Arrange(new Rect(new Point(), previousSize));

                return new Cursor(ms);
            }
        }
    }
}
