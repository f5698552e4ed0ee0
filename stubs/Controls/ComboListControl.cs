// Replacement for the maker's Gardenor.Common.Controls.ComboListControl: a drop-down list and a request button.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gardenor.Common.Controls
{
    public class ComboListControl : UserControl
    {
        private readonly ComboBox comboBox;
        private readonly Button requestButton;

        public ComboListControl()
        {
            this.requestButton = new Button();
            this.requestButton.Name = "RequestButton";
            this.requestButton.Text = "...";
            this.requestButton.Dock = DockStyle.Right;
            this.requestButton.Width = 30;
            this.requestButton.Click += delegate(object sender, EventArgs e)
            {
                if (this.RequestButtonClick != null)
                    this.RequestButtonClick(this, e);
            };

            this.comboBox = new ComboBox();
            this.comboBox.Name = "ComboBox";
            this.comboBox.Dock = DockStyle.Fill;
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox.DisplayMember = "Key";

            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.requestButton);
        }

        public event EventHandler RequestButtonClick;

        /// <summary>
        /// The value of the chosen item, or null.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                if (this.comboBox.SelectedItem == null)
                    return null;

                return ((KeyValuePair<string, object>)this.comboBox.SelectedItem).Value;
            }
        }

        /// <summary>
        /// Each item is shown by its key; the first one is selected.
        /// </summary>
        public void SetContent<T>(List<KeyValuePair<string, T>> content)
        {
            this.comboBox.Items.Clear();

            foreach (KeyValuePair<string, T> pair in content)
                this.comboBox.Items.Add(new KeyValuePair<string, object>(pair.Key, pair.Value));

            if (this.comboBox.Items.Count > 0)
                this.comboBox.SelectedIndex = 0;
        }
    }
}
