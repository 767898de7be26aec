/*
 * A text box that raises OnDelayTextChanged with its current text once typing pauses for 600 ms or
 * Enter is pressed, skipping blank or whitespace-only text. Each text change restarts the WinForms
 * timer, and RaiseDelayTextChanged stops it, so a burst of typing yields a single notification.
 */
using System;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    /// <summary>
    /// 输入停顿片刻或按回车后才通知文字变化的文本框；空白文字不通知
    /// </summary>
    public class DelayTextBox : TextBox
    {
        public delegate void DelayTextChangedHandle(object sender, DelayTextChangedEventArgs e);

        public event DelayTextChangedHandle OnDelayTextChanged;

        private readonly Timer timer = new Timer { Interval = 600 };

        public DelayTextBox()
        {
            timer.Tick += (sender, e) => RaiseDelayTextChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            timer.Stop();
            timer.Start();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key keeps Enter from reaching the box as a key press. Raising
                // now also stops the timer, so no second notification follows.
                e.SuppressKeyPress = true;
                RaiseDelayTextChanged();
            }
        }

        private void RaiseDelayTextChanged()
        {
            timer.Stop();
            if (!string.IsNullOrWhiteSpace(Text) && OnDelayTextChanged != null)
            {
                OnDelayTextChanged(this, new DelayTextChangedEventArgs(Text));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class DelayTextChangedEventArgs : EventArgs
    {
        public DelayTextChangedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
