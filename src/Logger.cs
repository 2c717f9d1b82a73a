/*
 * Appends log messages to a RichTextBox one line at a time, coloured by level. The e, w, i and d
 * methods pick a level's colour pair and may override its text colour. Each of them goes through
 * write, which draws every message at the end of the box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    /// <summary>
    /// 日志：每条消息作为一行追加到 RtbLog 末尾，颜色按级别区分
    /// </summary>
    class Logger
    {
        /// <summary> 日志显示框 </summary>
        public RichTextBox RtbLog { get; set; }

        // 各级别的颜色
        private readonly LogTypeColor colorE = new LogTypeColor(Color.Red, Color.MistyRose);
        private readonly LogTypeColor colorW = new LogTypeColor(Color.DarkOrange, Color.LightYellow);
        private readonly LogTypeColor colorI = new LogTypeColor(Color.Blue, Color.White);
        private readonly LogTypeColor colorD = new LogTypeColor(Color.Black, Color.White);

        public void e(string msg) { this.write(this.colorE, this.colorE.SelectionColor, msg); }
        public void e(Color color, string msg) { this.write(this.colorE, color, msg); }
        public void w(Color color, string msg) { this.write(this.colorW, color, msg); }
        public void i(string msg) { this.write(this.colorI, this.colorI.SelectionColor, msg); }
        public void i(Color color, string msg) { this.write(this.colorI, color, msg); }
        public void d(string msg) { this.write(this.colorD, this.colorD.SelectionColor, msg); }
        public void d(Color color, string msg) { this.write(this.colorD, color, msg); }

        /// <summary> 清空日志 </summary>
        public void clr() { this.RtbLog.Clear(); }

        /// <summary>
        /// The level's background is used even when the caller overrides the text colour.
        /// </summary>
        private void write(LogTypeColor ltc, Color color, string msg)
        {
            // <<1>> 光标移到末尾
            this.RtbLog.SelectionStart = this.RtbLog.TextLength;
            // A zero-length selection at the end makes the colours set below apply only to the
            // appended line and leaves earlier lines unchanged.
            this.RtbLog.SelectionLength = 0;

            // <<2>> 按颜色追加一行
            this.RtbLog.SelectionColor = color;
            this.RtbLog.SelectionBackColor = ltc.SelectionBackColor;
            // The text is appended before scrolling, so that the new last line is what
            // ScrollToCaret brings into view.
            this.RtbLog.AppendText(msg + "\n");

            // <<3>> 保持可见
            this.RtbLog.ScrollToCaret();
        }
    }
}
