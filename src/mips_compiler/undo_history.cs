using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using mips_compiler.shaper;
using mips_compiler.controls;


namespace mips_compiler
{
    public partial class undo_history : Form
    {
        /// <summary>
        /// These are set before update_list is clicked, and the click handler builds the new item
        /// from them.
        /// </summary>
        public static String passed_string;
        public static Color passed_color;
        /// <summary>
        /// These static buttons are never placed on the form. Other classes call PerformClick on
        /// them to reach this window's handlers without holding a reference to it.
        /// </summary>
        public static Button update_list = new Button();
        public static Button delete_last_item = new Button();
        public static Button clear_list = new Button();

  
        private int undo_step = 0;

        

        
        private bool a = true;

        public undo_history()
        {
            this.InitializeComponent();
            update_list.Click += new EventHandler(nonSelectableButton1_Click);
            delete_last_item.Click += new EventHandler(nonSelectableButton2_Click);
            clear_list.Click += new EventHandler(clear_list_Click);
        }


        /// <summary>
        /// Appends the newest item and scrolls so it stays visible.
        /// </summary>
        private void nonSelectableButton1_Click(object sender, EventArgs e)
        {

            MyListBoxItem a = new MyListBoxItem(passed_color, passed_string);
            this.listBox1.Items.Add(a);

            this.listBox1.TopIndex = this.listBox1.Items.Count - 1;

        }

        

        /// <summary>
        /// Removes the newest item; an empty list stays as it is.
        /// </summary>
        private void nonSelectableButton2_Click(object sender, EventArgs e)
        {
            
            if (this.listBox1.Items.Count > 0)
            {
                this.listBox1.Items.RemoveAt(this.listBox1.Items.Count-1);
                this.listBox1.TopIndex = this.listBox1.Items.Count - 1;
            }

        }

        private void clear_list_Click(object sender, EventArgs e)
        {
            this.listBox1.Items.Clear();
        }

        

        /// <summary>
        /// listBox1 is OwnerDrawFixed, so every row is painted here, in the bounds the list gives
        /// it; with nothing to draw the index is -1.
        /// </summary>
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            MyListBoxItem item = e.Index < 0 ? null : listBox1.Items[e.Index] as MyListBoxItem;

            if (item != null)
            {
                using (Brush brush = new SolidBrush(item.ItemColor))
                e.Graphics.DrawString(
                    item.Message,      // The message linked to the item
                    listBox1.Font,  // Take the font from the listbox
                    brush, // Set the color 
                    e.Bounds.X,             // X pixel coordinate
                    e.Bounds.Y // Y pixel coordinate of the row as the list shows it.
                          );
            }
            else
            {
            }
        }

        /// <summary>
        /// Replaces the selected item with a red copy at the same index. Any exception is
        /// swallowed, including the cast result being null when nothing is selected.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                MyListBoxItem del = (MyListBoxItem)listBox1.SelectedItem;

                String s = del.Message;
                Color old_color = del.ItemColor;
                MyListBoxItem po = new MyListBoxItem(Color.Red, s);
                listBox1.Items.Insert(listBox1.SelectedIndex, po);
                this.listBox1.Items.Remove(del);

                a = false;
                
            }catch
            {

            }
            
        }
        

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            MessageBox.Show("hi");
        }

    }
}

/// <summary>
/// Pairs a text with the colour listBox1_DrawItem paints it in.
/// </summary>
public  class MyListBoxItem
{
    private Color _itColor;  // holds the Color value
    private string _m;     // holds the strMessage value

    // Blank constructor.  Create a color and message using the properties accessors.
    public MyListBoxItem()
    {

    }

    // Constructor.  Called to create an item with a color and message.
    public MyListBoxItem(Color c, string m)
    {
        ItemColor = c;
        Message = m;
    }

    // Color property.  This will facilitate setting the color to use when painting this item.
    public Color ItemColor
    {
        get { return _itColor; }
        set { _itColor = value; }
    }

    // Message property.  This hold the message they will display in the list box.
    public string Message
    {
        get { return _m; }
        set { _m = value; }
    }
}
