/*
 * Embeds one form in another as an ordinary child control. TopLevel must be false before the form
 * can be given a parent, so that step comes first; position, size and visibility are then set, and
 * the form is added to the host's controls.
 */
using System.Windows.Forms;
using System.Drawing;

namespace S433_Setup.Components
{
    public static class SubForm
    {
        public static void Add(Form newForm, Form baseForm, Point point, Size size)
        {
            newForm.TopLevel = false;
            newForm.Parent = baseForm;
            newForm.Location = point;
            newForm.Size = size;
            newForm.Visible = true;
            newForm.AutoScroll = false;
            baseForm.Controls.Add(newForm);
        }      
    }
}
