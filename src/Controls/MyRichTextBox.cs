/*
 * Derives from RichTextBox and adds no members beyond an empty constructor.
 */
using System.Windows.Forms;

namespace MiniERP.Controls
{
    public class MyRichTextBox : RichTextBox
    {
        public MyRichTextBox()
        {
        }
    }
}
