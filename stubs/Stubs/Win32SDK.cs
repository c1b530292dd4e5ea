// Stand-in for the video SDK's user32 wrapper. user32 is not on this machine, so SendMessage
// carries out the edit messages the program sends on the text box that owns the handle, through
// Windows Forms itself. Messages to other controls are ignored, as an edit message is by them.
using System;
using System.Windows.Forms;

namespace VideoOS.SDK
{
    public static class Win32SDK
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_CUT = 0x0300;
        public const int WM_COPY = 0x0301;
        public const int WM_PASTE = 0x0302;
        public const int VK_DELETE = 0x2E;

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return SendMessage(hWnd, msg, wParam.ToInt32(), lParam.ToInt32());
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            TextBoxBase textBox = Control.FromHandle(hWnd) as TextBoxBase;
            if (textBox == null)
                return IntPtr.Zero;

            switch (msg)
            {
                case WM_CUT:
                    textBox.Cut();
                    break;
                case WM_COPY:
                    textBox.Copy();
                    break;
                case WM_PASTE:
                    textBox.Paste();
                    break;
                case WM_KEYDOWN:
                    // The Delete key removes the selection, or the character after the caret.
                    if (wParam == VK_DELETE && !textBox.ReadOnly)
                    {
                        if (textBox.SelectionLength == 0 && textBox.SelectionStart < textBox.TextLength)
                            textBox.SelectionLength = 1;
                        textBox.SelectedText = "";
                    }
                    break;
            }
            return IntPtr.Zero;
        }
    }
}
