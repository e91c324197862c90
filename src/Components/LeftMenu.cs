/*
 * A borderless child form that stacks menu buttons vertically and works like a tab strip. A click
 * makes the clicked button the only active one, repaints the form, and raises Click with that
 * button's index. The width is the button width plus the border depth, and the height follows the
 * host form. Painting draws a shaded right edge and a separator under each button. It then erases
 * the edge beside the active button, so that button looks joined to the area to its right.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace S433_Setup.Components
{
    public class LeftMenu : Form
    {
        /// <summary>
        /// Button order in this list is the index passed to Select and to Click.
        /// </summary>
        private List<TopMenuButton> topMenuButtonList;

        public List<TopMenuButton> TopMenuButtonList
        {
            get { return topMenuButtonList; }
        }    

        public LeftMenu(Point location, Form form)
        {
            InitializeComponent();

            // SubForm.Add embeds this form in the host form. The extra Draw3DBorder.Depth (2 px)
            // leaves room for the shaded edge right of the buttons.
            SubForm.Add(this, form, location, new Size(TopMenuButton.DefaultSize.Width + Draw3DBorder.Depth, form.Size.Height));

            topMenuButtonList = new List<TopMenuButton>();
        }

        /// <summary>
        /// An index outside the list, such as -1, makes every button passive. Unlike a click, this
        /// raises no Click event and does not call Invalidate.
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

        public void UpdateSize(Size size)
        { 
            Size = new Size(TopMenuButton.DefaultSize.Width + Draw3DBorder.Depth, size.Height);
        }

        public void AddButton(string name, string text)
        {
            // Buttons are spaced Height+1 apart, leaving one pixel row where Paint draws the
            // separator; with a height of 30, the third button (Count=2) lands at Y+62.
            TopMenuButton button = new TopMenuButton(name, text, new Point(Location.X,
                                                                           Location.Y + topMenuButtonList.Count * (TopMenuButton.DefaultSize.Height + 1)));
            button.Click += button_Click;
            Controls.Add(button);
            topMenuButtonList.Add(button);
        }

        public delegate void TopMenuClickHandler(object sender, EventArgs e, int index);
        /// <summary>
        /// Declared with the same name as the inherited Click, so it hides the form's own event and
        /// adds the index argument.
        /// </summary>
        public event TopMenuClickHandler Click;

        private void button_Click(object sender, EventArgs e)
        {
            // Stays -1 if the sender is not one of this menu's buttons.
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
            // Forces a repaint so that the gap in the right edge moves to the newly active button.
            Invalidate();
            // Raised without a null check, so a handler must be attached before the first button
            // click.
            Click(sender, e, sel);
        }

        private void LeftMenu_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The right edge sits on the last pixel column, and Draw adds its second line one
            // pixel to the left.
            Draw3DBorder.Draw(e.Graphics, Draw3DBorder.To.ToLeft, new Point(Location.X + Size.Width - 1, Location.Y),
                                                                    new Point(Location.X + Size.Width - 1, Location.Y + Size.Height));

            for (int i = 0; i < topMenuButtonList.Count; i++)
            {
                // The separator is drawn with the lighter border pen along each button's bottom
                // edge.
                e.Graphics.DrawLine(Draw3DBorder.pens[1], new Point(Location.X, topMenuButtonList[i].Location.Y + topMenuButtonList[i].Size.Height),
                                                            new Point(Size.Width - 2, topMenuButtonList[i].Location.Y + topMenuButtonList[i].Size.Height));
                if (topMenuButtonList[i].Active)
                {
                    // Runs after the full edge is drawn and repaints it in the background colour
                    // from one pixel above the active button to its bottom.
                    Draw3DBorder.Clear(e.Graphics, S433SetupForm.DefaultBGColor, Draw3DBorder.To.ToLeft, new Point(Location.X + Size.Width - 1, topMenuButtonList[i].Location.Y - 1),
                                                                                                          new Point(Location.X + Size.Width - 1, topMenuButtonList[i].Location.Y + topMenuButtonList[i].Size.Height));
                }
            }
        }

        #region Код, автоматически созданный Конструктором форм Windows

        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // LeftMenu
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = SystemColors.ButtonFace;
            ClientSize = new Size(338, 332);
            ControlBox = false;
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(2, 4, 2, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LeftMenu";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "LeftMenuForm";
            Paint += LeftMenu_Paint;
            ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
