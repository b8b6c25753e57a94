/*
 * Pairs a text value with an image for the owner-drawn combo box, and frames the image once when
 * the item is built.
 */
using System.Drawing;

namespace SharedFormsClasses.Controls
{
  public class DropDownItem
  {
    private string value;
    private Image image;

    public DropDownItem() : this("", new Bitmap(16, 16))
    {
    }
    public DropDownItem(string _value, Image _image)
    {
      value = _value;
      image = _image;
      // Draws a one-pixel silver border inside the edge of the given image itself, so the caller's
      // image is changed.
      using (Graphics gfx = Graphics.FromImage(image))
      using (Pen pen = new Pen(Color.Silver))
        gfx.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
    }
    public string Value
    {
      get { return value; }
      set { this.value = value; }
    }
    public Image Image
    {
      get { return image; }
      set { image = value; }
    }

    public override string ToString()
    {
      return value;
    }
  }
}
