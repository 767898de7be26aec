/*
 * Button that resizes itself to its background image: assigning a non-null image through
 * BackgroundImage sets the button's size to the image's size, while assigning null leaves the size
 * unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    public class MyImageButton : Button
    {
        Pen pen = new Pen(Color.Red, 1);

        public MyImageButton()
        {
            
        }

        //重载背景图片属性
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
                if (value is Image)
                {
                    this.Size = value.Size;
                }
            }
        }
    }
}
