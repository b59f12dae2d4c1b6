/*
 * Shows a dialog asking the user to confirm the board jumpers for the chosen serial interface
 * before going on. The constructor keeps only that interface's tab. Every checkbox shares one
 * handler, which enables OK only once all boxes on that tab are ticked. OK sets a flag and closes
 * the form, and the close handler turns the flag into the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MAX40109
{
    public partial class i2cJumperVerificationForm : Form
    {
        /// <summary>
        /// Set only by OKButton_Click and read in FormClosed to choose OK or Cancel.
        /// </summary>
        bool okClicked = false;
        /// <summary>
        /// Compared against MAX40109GUI.serialIF values cast to int.
        /// </summary>
        int selectedInterface;

        public i2cJumperVerificationForm(int selectedInterfaceIdx)
        {
            selectedInterface = selectedInterfaceIdx;

            // The tab pages exist only after InitializeComponent, so the removals below must come
            // after it. If the index matches none of the three interfaces, all tabs stay and the
            // checkbox handler never enables OK.
            InitializeComponent();

            if (selectedInterface == (int)MAX40109GUI.serialIF.ow)
            {
                jumperTabControl.TabPages.Remove(i2cTabPage);
                jumperTabControl.TabPages.Remove(spiTabPage);
            }
            else if (selectedInterface == (int)MAX40109GUI.serialIF.spi)
            {
                jumperTabControl.TabPages.Remove(i2cTabPage);
                jumperTabControl.TabPages.Remove(owTabPage);
            }
            else if (selectedInterface == (int)MAX40109GUI.serialIF.i2c)
            {
                jumperTabControl.TabPages.Remove(owTabPage);
                jumperTabControl.TabPages.Remove(spiTabPage);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void spiTabPage_Click(object sender, EventArgs e)
        {

        }

        private void i2cJumperVerificationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by any route other than OK, such as the title-bar button, leaves the flag
            // false and so returns Cancel.
            if (okClicked)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Re-checked on every tick or untick, so clearing any box disables OK again. For SPI,
        /// three of the four boxes ticked still leaves OK disabled.
        /// </summary>
        private void jumper_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(selectedInterface == (int)MAX40109GUI.serialIF.ow)
            {
                if (j12_ow_CheckBox.Checked)
                {
                    OKButton.Enabled = true;
                }
                else
                {
                    OKButton.Enabled = false;
                }
            }
            else if (selectedInterface == (int)MAX40109GUI.serialIF.spi)
            {
                if (j3_spi_CheckBox.Checked && j4_spi_CheckBox.Checked && j6_spi_CheckBox.Checked && j7_spi_CheckBox.Checked)
                {
                    OKButton.Enabled = true;
                }
                else
                {
                    OKButton.Enabled = false;
                }
            }
            else if (selectedInterface == (int)MAX40109GUI.serialIF.i2c)
            {
                if (j3_i2c_CheckBox.Checked && j7_i2c_CheckBox.Checked)
                {
                    OKButton.Enabled = true;
                }
                else
                {
                    OKButton.Enabled = false;
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            okClicked = true;
            // The flag must be set before Close, because Close raises FormClosed, which reads it.
            this.Close();
        }
    }
}
