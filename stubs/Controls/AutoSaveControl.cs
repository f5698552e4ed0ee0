// Replacement for the maker's Gardenor.Common.Controls.AutoSaveControl: where the log goes.
using System;
using System.Windows.Forms;

namespace Gardenor.Common.Controls
{
    public class AutoSaveControl : UserControl
    {
        private readonly CheckBox checkBox;
        private readonly TextBox pathTextBox;
        private readonly Button browseButton;

        public AutoSaveControl()
        {
            this.checkBox = new CheckBox();
            this.checkBox.Name = "AutoSaveCheckBox";
            this.checkBox.Text = "Auto save";
            this.checkBox.Dock = DockStyle.Left;

            this.browseButton = new Button();
            this.browseButton.Name = "BrowseButton";
            this.browseButton.Text = "...";
            this.browseButton.Dock = DockStyle.Right;
            this.browseButton.Width = 30;
            this.browseButton.Click += this.BrowseButton_Click;

            this.pathTextBox = new TextBox();
            this.pathTextBox.Name = "PathTextBox";
            this.pathTextBox.Dock = DockStyle.Fill;

            this.Controls.Add(this.pathTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.checkBox);
        }

        public bool Checked
        {
            get { return this.checkBox.Checked; }
            set { this.checkBox.Checked = value; }
        }

        /// <summary>
        /// The folder in the box while checked, else an empty string.
        /// </summary>
        public string Path
        {
            get { return this.checkBox.Checked ? this.pathTextBox.Text : string.Empty; }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = this.pathTextBox.Text;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.pathTextBox.Text = dialog.SelectedPath;
            }
        }
    }
}
