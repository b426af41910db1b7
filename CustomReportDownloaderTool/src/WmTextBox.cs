/*
 * Text box that draws a grey hint string when it is empty and unfocused. The hint is painted after
 * the base control handles each paint message, so it sits on top of the normal drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomReportDownloaderTool
{
    public class WmTextBox : TextBox
    {
        private const int WM_PAINT    = 0xf;
        private string hint;
        public string Hint
        {
            get
            {
                return hint;
            }
            set
            {
                hint = value;
                // Forces a repaint so a new hint appears at once instead of waiting for the next
                // paint.
                this.Invalidate();
            }
        }
        protected override void WndProc( ref Message m )
        {
            base.WndProc(ref m);
            if ( m.Msg == WM_PAINT  && ! this.Focused  &&
                   string.IsNullOrEmpty( this.Text )  &&
                 ! string.IsNullOrEmpty( Hint ))
            {
                using ( Graphics g = this.CreateGraphics() )
                 TextRenderer.DrawText( g, Hint, this.Font,
                    this.ClientRectangle, SystemColors.GrayText,
                    this.BackColor, TextFormatFlags.Default );
            }
        }
    }
}
