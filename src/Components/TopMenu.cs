/*
 * Horizontal counterpart of LeftMenu that is not a form. It keeps a start point and a host control
 * collection, places each new button to the right of the previous one, and on a click marks only
 * the clicked button active and raises Click with that button's index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace S433_Setup.Components
{
    public class TopMenu
    {
        private List<TopMenuButton> topMenuButtonList;
        private System.Drawing.Point location;
        private System.Windows.Forms.Control.ControlCollection controls;

        public List<TopMenuButton> TopMenuButtonList
        {
            get { return topMenuButtonList; }
        }    

        public TopMenu(System.Drawing.Point location, System.Windows.Forms.Control.ControlCollection controls)
        {
            topMenuButtonList = new List<TopMenuButton>();
            this.location = location;
            this.controls = controls;
        }

        /// <summary>
        /// Changes the button states without raising Click; an index outside the list makes every
        /// button passive.
        /// </summary>
        public void Select(int index)
        {
            for (int i = 0; i < topMenuButtonList.Count; i++)
            {
                if (i != index)
                { topMenuButtonList[i].ToPassive(); }
                else
                { topMenuButtonList[i].ToActive(); }
            }
        }

        public void AddButton(string name, string text)
        {   
            // Steps are Width-1 apart, so neighbouring buttons overlap by one pixel column; with a
            // width of 100, the third button starts at X+198.
            TopMenuButton button = new TopMenuButton(name, text, new Point(location.X + topMenuButtonList.Count * (TopMenuButton.DefaultSize.Width - 1),
                                                                            location.Y));
            button.Click += button_Click;
            controls.Add(button);
            topMenuButtonList.Add(button);   
        }

        public delegate void TopMenuClickHandler(object sender, EventArgs e, int index);
        public event TopMenuClickHandler Click;

        private void button_Click(object sender, EventArgs e)
        {
            // Stays -1 if the sender is not in this menu's list.
            int sel = -1;
            for (int i = 0; i < topMenuButtonList.Count; i++)
            { 
                if (topMenuButtonList[i] != sender)
                { topMenuButtonList[i].ToPassive(); }
                else
                { 
                    sel = i;
                    topMenuButtonList[i].ToActive(); 
                }
            }
            // Raised without a null check, so a handler must be attached before any button is
            // clicked.
            Click(sender, e, sel);
        }
    }
}
