// Replacement for the maker's Gardenor.Common.Controls.BaseForm: a form with a status and a status line.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gardenor.Common.Controls
{
    public class BaseForm : Form
    {
        public enum Status
        {
            Normal,
            Receiving
        }

        public class StatusChangedEventArgs : EventArgs
        {
            public StatusChangedEventArgs(Status status)
            {
                this.Status = status;
            }

            public Status Status { get; private set; }
        }

        private readonly Label statusLabel;
        private Status status = Status.Normal;

        public BaseForm()
        {
            this.statusLabel = new Label();
            this.statusLabel.Name = "StatusLabel";
            this.statusLabel.Dock = DockStyle.Bottom;
            this.statusLabel.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.statusLabel);
        }

        /// <summary>
        /// The controls begin in the state of the status the form starts in.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OnStatusChanged(new StatusChangedEventArgs(this.status));
        }

        public void SetStatus(Status status)
        {
            this.status = status;
            this.OnStatusChanged(new StatusChangedEventArgs(status));
        }

        protected virtual void OnStatusChanged(StatusChangedEventArgs e)
        {
        }

        public void ShowMessage(string message)
        {
            this.statusLabel.ForeColor = SystemColors.ControlText;
            this.statusLabel.Text = message;
        }

        /// <summary>
        /// invoke says that the caller is not on the UI thread, so the text is shown from there.
        /// </summary>
        public void ShowError(string message, bool invoke)
        {
            if (invoke)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.ShowError(message, false);
                });
                return;
            }

            this.statusLabel.ForeColor = Color.Red;
            this.statusLabel.Text = message;
        }
    }
}
