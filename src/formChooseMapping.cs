/*
 * A fixed-border dialog offering Bing or Google. OK and Cancel set DialogResult and close it, and
 * the caller reads that result and the checked button.
 */
namespace Talbenor.WebLocator
{
    using System;
    using System.Windows.Forms;

    public partial class formChooseMapping : Form
    {
        private ResourceItems localisation;

        public formChooseMapping(ResourceItems localisation)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Set before InitializeComponent, which reads the radio button labels from it.
            this.localisation = localisation;
            this.InitializeComponent();
        }

        private void OK_Btn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Cancel_Btn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
