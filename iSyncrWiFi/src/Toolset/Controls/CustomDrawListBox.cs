/*
 * Draws each list item with a 17-pixel checked or unchecked box image, chosen by the item's
 * selected state, followed by its text centered vertically in the item bounds.
 */
using System.Drawing;
using System.Windows.Forms;

using iSyncrWiFi.Properties;

namespace Toolset.Controls
{
    public class CustomDrawListBox : ListBox
    {
        public CustomDrawListBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            // 19 gives room for the 17-pixel box drawn 2 pixels from the top.
            ItemHeight = 19;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Guards against indexes outside the item list, including -1, before the item is read.
            if (e.Index >= Items.Count || e.Index <= -1)
            {
                return;
            }

            var item = Items[e.Index];

            if (item == null)
            {
                return;
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.DrawImage(Resources.CheckedBox, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 17, 17));
            }
            else
            {
                e.Graphics.DrawImage(Resources.UncheckedBox, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 17, 17));
            }

            string text = item.ToString();
            SizeF size = e.Graphics.MeasureString(text, Font);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                // The text starts at a fixed x of 20, right after the box. Its y centers it; for
                // example, bounds Y 38, height 19 and text height 15 give y 40.
                e.Graphics.DrawString(text, Font, brush, new PointF(20, (e.Bounds.Y + (e.Bounds.Height - size.Height) / 2)));
            }
        }
    }
}
