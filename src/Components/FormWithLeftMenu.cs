/*
 * Hosts one ListForm per DataList entry, switched by a left-side menu, and moves S433Data in and
 * out of all of them together. InitFormWithLeftMenu adds one form and one button per entry in the
 * same order, so a single index selects both. SetData, GetData, BlockAll and UnblockAll then walk
 * the subforms in that order. Those four need InitFormWithLeftMenu to have run first, because
 * formSelector is null until then.
 */
namespace S433_Setup.Components
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using S433_Setup.Components.Data;
    using S433_Setup.Data;
    using S433_Setup.Common;

    #region FormWithLeftMenu

    #region Classes

    #region FormWithLeftMenu

    /// <summary>
    /// Represents sys433a setup base form.
    /// </summary>
    public class FormWithLeftMenu : System.Windows.Forms.Form
    {
        #region Attributes

        private LeftMenu leftMenu;
        private SubFormList formSelector;
        private DataList dataList;

        #endregion

        #region Properties
        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormWithLeftMenu()
            : base()
        {
        }

        /// <summary>
        /// Initializes form.
        /// </summary>
        /// <param name="location">Location of top menu.</param>
        public void InitFormWithLeftMenu(Point location, DataList dataList)
        {
            this.dataList = dataList;
            
            leftMenu = new LeftMenu(location, this);
            leftMenu.Click += leftMenu_Click;

            // The subform area starts to the right of the menu buttons and is narrowed by their
            // width. Its height loses 2 px, matching what UpdateSize later applies.
            formSelector = new SubFormList(this,
                new Point(location.X + TopMenuButton.DefaultSize.Width, location.Y),
                new Size(Size.Width - TopMenuButton.DefaultSize.Width, Size.Height - 2));
            
            // Add forms.
            for (int i = 0; i < dataList.Count; i++)
            {
                // Form i, its name and button i all come from the same entry, so index i means the
                // same data in leftMenu and formSelector.
                ListForm newForm = new ListForm(dataList.Get(i));
                formSelector.AddForm(dataList.Get(i).Name, newForm);
                leftMenu.AddButton(dataList.Get(i).Name, dataList.Get(i).Name);
            }

            // Starts with the first entry shown, both in the menu and in the subform list.
            Select(0);
        }

        /// <summary>
        /// Select form.
        /// </summary>
        /// <param name="index">Index.</param>
        public void Select(int index)
        {
            leftMenu.Select(index);
            formSelector.Select(index);
        }

        /// <summary>
        /// Click event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event params.</param>
        /// <param name="index">Index.</param>
        private void leftMenu_Click(object sender, System.EventArgs e, int index)
        {
            // Switches the visible subform to the index of the clicked button.
            formSelector.Select(index);
        }

        /// <summary>
        /// Updates form size.
        /// </summary>
        /// <param name="size">New size.</param>
        public void UpdateSize(Size size)
        {
            // UpdateSize may run before InitFormWithLeftMenu, so both helpers are null-checked.
            // The subforms get the same width and height reduction as at creation.
            this.Size = size;
            if (formSelector != null)
            {
                formSelector.UpdateSize(new Size(
                    size.Width - TopMenuButton.DefaultSize.Width, size.Height - 2));
            }
            if (leftMenu != null)
            {
                this.leftMenu.UpdateSize(
                    new Size(this.Size.Width, this.Size.Height - 2));
            }
        }

        /// <summary>
        /// Updates data in all subforms.
        /// </summary>
        /// <param name="s433Data">S433 data.</param>
        public void SetData(S433Data s433Data)
        {
            // Each subform is cast with as; every form added in InitFormWithLeftMenu is a
            // ListForm, so the cast succeeds for them.
            List<Form> forms = formSelector.FormList;
            foreach (var item in forms)
            {
                (item as ListForm).UpdateData(s433Data);
            }
        }

        /// <summary>
        /// Get data from subforms.
        /// </summary>
        /// <returns>S433 data.</returns>
        public S433Data GetData(DataValueArray dataValueArraySource)
        {
            // Each subform's values are appended, in subform order, into one new array. That array
            // is then wrapped with an Ok status together with the caller's source array.
            DataValueArray dataValueArray = new DataValueArray();
            List<Form> forms = formSelector.FormList;
            foreach (var item in forms)
            {
                DataValueArray sub = (item as ListForm).GetData();
                dataValueArray.Add(sub);
            }
            return new S433Data(S433Parser.AnswerStatus.Ok,
                dataValueArray, dataValueArraySource);
        }
        /// <summary>
        /// Blocks all controls.
        /// </summary>
        public void BlockAll()
        {
            List<Form> forms = formSelector.FormList;
            foreach (var item in forms)
            {
                (item as ListForm).BlockAll();
            }
        }

        /// <summary>
        /// Unblocks all controls.
        /// </summary>
        public void UnblockAll()
        {
            List<Form> forms = formSelector.FormList;
            foreach (var item in forms)
            {
                (item as ListForm).UnblockAll();
            }
        }
        #endregion
    }

    #endregion

    #endregion

    #endregion
}
