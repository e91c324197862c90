namespace S433_Setup.Components
{
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Form container with a top menu.
    /// </summary>
    public class FormWithTopMenu
    {
        #region Attributes

        private TopMenu topMenu;
        private SubFormList formSelector;

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Parent form.</param>
        /// <param name="location">Menu location.</param>
        public FormWithTopMenu(Form form, Point location)
        {
            // The menu is placed on the parent form; sub-forms start 12 pixels below the button
            // row and take the remaining height.
            this.topMenu = new TopMenu(location, form.Controls);
            this.topMenu.Click += topMenu_Click;
            formSelector = new SubFormList(form,
                new Point(0, TopMenuButton.DefaultSize.Height + 12),
                new Size(form.Size.Width, form.Size.Height - TopMenuButton.DefaultSize.Height - 12));
        }

        /// <summary>
        /// Adds sub-form to form-container.
        /// </summary>
        /// <param name="name">Form name.</param>
        /// <param name="text">Menu text.</param>
        /// <param name="newForm">New form.</param>
        public void Add(string name, string text, Form newForm)
        {
            // Button and form are added together so their indices stay equal for Select.
            topMenu.AddButton(name, text);
            formSelector.AddForm(name, newForm);
        }

        /// <summary>
        /// Select form.
        /// </summary>
        /// <param name="index">Index.</param>
        public void Select(int index)
        {
            topMenu.Select(index);
            formSelector.Select(index);
        }

        /// <summary>
        /// Item click event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Args.</param>
        /// <param name="index">Item index.</param>

        private void topMenu_Click(object sender, System.EventArgs e, int index)
        {
            this.formSelector.Select(index);
        }

        /// <summary>
        /// Updates form size.
        /// </summary>
        /// <param name="size">New size.</param>
        public void UpdateSize(Size size)
        {
            // Keeps the same 12-pixel offset below the menu as the constructor.
            formSelector.UpdateSize(new Size(size.Width,
                    size.Height - TopMenuButton.DefaultSize.Height - 12));
        }

        #endregion
    }
}
