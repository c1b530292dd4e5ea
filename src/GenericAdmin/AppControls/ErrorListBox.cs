using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GenericAdmin.Configuration;
using GenericAdmin.Configuration.Properties;

namespace GenericAdmin.AppControls
{
    /// <summary>
    /// List box that shows error messages with an error icon.
    /// </summary>
    class ErrorListBox : ListBox
    {
        /// <summary>
        /// Reserved on the left of each item for the 16-pixel error icon drawn at x=2; text is
        /// measured and drawn in the remaining width.
        /// </summary>
        const int _iconWidth = 20;

        //==============================================================================
        public ErrorListBox() : base()
        {
        }
       
        //==============================================================================
        public void AddItem(ListViewItem item)
        {
            // Test results can arrive from a worker thread, so the call is marshalled onto the UI
            // thread before touching Items.
            if (this.InvokeRequired)
            {
                this.Invoke(new AddItemCallback(this.AddItem), new Object[] { item });
                return;
            }
            this.Items.Add(item);
        }
 
        //==============================================================================
        private delegate void AddItemCallback(ListViewItem item);
 

        //==============================================================================
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Text wraps within the list width minus the icon column, e.g. 300 pixels wide gives
            // 280 for the message.
            int formattingWidth = (this.Width - _iconWidth);
            //  Don't do anything in design mode.
            if (this.Site != null)
            {
                // A non-null Site means the control is hosted by the designer, where no items are
                // measured.
                return;
            }

            //  Validate index is not -1
            if (e.Index > -1)
            {
                //  Get reference to item's text.
                string itemText = ((ListViewItem)this.Items[e.Index]).Text;
                
                //  Figure out how the formatting will go.
                SizeF stringSize = e.Graphics.MeasureString(itemText, this.Font, formattingWidth);

                //  Width is that which is allowed in formatting string width.
                //  Height is result of string formatting operation.
                e.ItemHeight = (int)stringSize.Height + 10;

                //  Width is equal to the string width.
                e.ItemWidth = (int)stringSize.Width;
            }
        }
        
        //==============================================================================
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            //  Don't do anything in design mode.
            if (this.Site != null)
            {
                return;
            }

            //  Validate index is not -1
            if (e.Index > -1)
            {    
                //  Get reference to item's text.
                string itemText = ((ListViewItem)this.Items[e.Index]).Text;

                //  Offset drawing area to account for icon.
                Rectangle bounds = e.Bounds;
                // Shifting and resizing the bounds keeps the background fill and text clear of the
                // icon column.
                bounds.X += _iconWidth;
                bounds.Width = Width - _iconWidth;
                
                //  Draw icon.
                e.Graphics.DrawImage(global::GenericAdmin.Configuration.Properties.Resources.Error_Round_Red_16_n_p, new Point(2, bounds.Y));

                
                // Items without focus use window colours; the focused item uses highlight colours.
                if ((e.State & DrawItemState.Focus) == 0)
                {
                    //  Set drawing colors to be GDI system color values.
                    e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
                    e.Graphics.DrawString(itemText,
                        this.Font,
                        SystemBrushes.WindowText,
                        bounds);
                }
                else
                {
                    //  Set drawing colors to be GDI system color values.
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    e.Graphics.DrawString(itemText,
                        this.Font,
                        SystemBrushes.HighlightText,
                        bounds);
                }
            }
        }
    }
}
