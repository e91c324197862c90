/*
 * Draws and erases a shaded edge that is two pixels deep. Draw paints one line per pen, moving one
 * pixel further for each pen. Clear repaints the same pixels with a single colour. Only ToLeft and
 * ToBottom are handled; ToRight and ToTop draw nothing.
 */
using System.Drawing;

namespace S433_Setup.Components
{
    public abstract class Draw3DBorder
    {
        public enum To
        {
            ToLeft = 0,
            ToRight,
            ToTop,
            ToBottom
        }

        public static Pen[] pens = {new Pen(Color.FromArgb(105, 105, 105)),
                                    new Pen(Color.FromArgb(160, 160, 160))};
        /// <summary>
        /// Equals the number of pens (2), which is the border width in pixels that callers such as
        /// LeftMenu add to their size.
        /// </summary>
        public static int Depth = pens.Length;

        public static void Draw(Graphics graphics, To to, Point startPoint, Point endPoint)
        {
            if (to == To.ToLeft)
            {
                // ToLeft example: a start X of 100 draws the dark line at X=100 and the lighter
                // one at X=99.
                for (int i = 0; i < Depth; i++)
                { graphics.DrawLine(pens[i], new Point(startPoint.X - i, startPoint.Y), new Point(endPoint.X - i, endPoint.Y)); }
            }
            if (to == To.ToBottom)
            {
                for (int i = 0; i < Depth; i++)
                { graphics.DrawLine(pens[i], new Point(startPoint.X, startPoint.Y - i), new Point(endPoint.X, endPoint.Y - i)); }
            }
        }

        public static void Clear(Graphics graphics, Color color, To to, Point startPoint, Point endPoint)
        {
            // A new pen is made for the colour and disposed at the end of the call.
            Pen pen = new Pen(color);
            if (to == To.ToLeft)
            {
                for (int i = 0; i < Depth; i++)
                { graphics.DrawLine(pen, new Point(startPoint.X - i, startPoint.Y), new Point(endPoint.X - i, endPoint.Y)); }
            }
            if (to == To.ToBottom)
            {
                // Moves the same way as Draw, so it clears the rows Draw drew.
                for (int i = 0; i < Depth; i++)
                { graphics.DrawLine(pen, new Point(startPoint.X, startPoint.Y - i), new Point(endPoint.X, endPoint.Y - i)); }
            }
            pen.Dispose();
        }
    }
}
