/*
 * Holds a foreground and background color pair that can be read and replaced after construction.
 */
using System.Drawing;

namespace IAP_APP_9C
{
    class LogTypeColor
    {
        public Color SelectionColor { get; set; }
        public Color SelectionBackColor { get; set; }

        public LogTypeColor(Color selectionColor, Color selectionBackColor)
        {
            SelectionColor = selectionColor; SelectionBackColor = selectionBackColor;
        }
    }
}
