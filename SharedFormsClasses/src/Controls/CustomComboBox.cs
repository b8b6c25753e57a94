/*
 * Combo box that draws each entry itself as a DropDownItem's image followed by its text, and
 * allows picking from the list only.
 */
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
  public class CustomComboBox : ComboBox
  {
    public CustomComboBox()
    {
      this.DrawMode = DrawMode.OwnerDrawFixed;
      this.DropDownStyle = ComboBoxStyle.DropDownList;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      e.DrawBackground();
      e.DrawFocusRectangle();

      //check if the index points to an existing item
      if (e.Index >= 0 && e.Index < this.Items.Count)
      {
        // Every item must be a DropDownItem, because any other type fails this cast.
        DropDownItem item = (DropDownItem)this.Items[e.Index];
        e.Graphics.DrawImage(item.Image, e.Bounds.Left, e.Bounds.Top);

        // Print text
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.ForeColor))
          e.Graphics.DrawString(
              item.Value,
              e.Font,
              brush,
              e.Bounds.Left + item.Image.Width,
              e.Bounds.Top + 2);
      }
      base.OnDrawItem(e);
    }
  }
}
