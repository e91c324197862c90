namespace S433_Setup.Components
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Sub-form list on a form.
    /// </summary>
    public class SubFormList
    {
        #region Attributes

        List<Form> formList;
        Point location;
        Size size;
        Form form;
        #endregion

        #region Properties

        public List<Form> FormList
        {
            get { return formList; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Parent form.</param>
        /// <param name="location">Form subforms location inside parent form.</param>
        /// <param name="size">Form subforms size.</param>
        public SubFormList(Form form, Point location, Size size)
        {
            formList = new List<Form>();
            this.location = location;
            this.size = size;
            this.form = form;
        }

        /// <summary>
        /// Adds form.
        /// </summary>
        /// <param name="name">Form name.</param>
        /// <param name="newForm">New form.</param>
        public void AddForm(string name, Form newForm)
        {
            // Every sub-form gets the same location and size so they overlap and only the selected
            // one is visible.
            SubForm.Add(newForm, form, this.location, this.size);
            newForm.AutoScroll = true;
            formList.Add(newForm);
        }

        /// <summary>
        /// Select form.
        /// </summary>
        /// <param name="index">Index.</param>
        public void Select(int index)
        {
            for (int i = 0; i < formList.Count; i++)
            {
                // An index out of range hides all forms.
                if (i == index)
                {
                    formList[i].Visible = true;
                    continue;
                }

                formList[i].Visible = false;
            }
        }

        /// <summary>
        /// Updates subforms size.
        /// </summary>
        /// <param name="size">New size.</param>
        public void UpdateSize(Size size)
        {
            this.size = size;
            foreach (var item in formList)
            {
                item.Size = size;
            }

        }
        #endregion
    }
}
