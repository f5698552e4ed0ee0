namespace Gardenor.Otd.Client.BinaryMonitor
{
    partial class FcbControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.idLabel = new System.Windows.Forms.Label();
            this.FpsLabel = new System.Windows.Forms.Label();
            this.FpsTimer = new System.Windows.Forms.Timer(this.components);
            this.processedImageCodeDemonstrationControl = new Gardenor.Otd.ProcessedImageCodeHelper.ProcessedImageCodeDemonstrationControl();
            this.SuspendLayout();
            // 
            // idLabel
            // 
            this.idLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.idLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.idLabel.Location = new System.Drawing.Point(0, 0);
            this.idLabel.Margin = new System.Windows.Forms.Padding(0);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(78, 20);
            this.idLabel.TabIndex = 1;
            this.idLabel.Text = "DeviceID";
            this.idLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FpsLabel
            // 
            this.FpsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FpsLabel.BackColor = System.Drawing.Color.DarkGray;
            this.FpsLabel.Location = new System.Drawing.Point(718, 0);
            this.FpsLabel.Name = "FpsLabel";
            this.FpsLabel.Size = new System.Drawing.Size(46, 20);
            this.FpsLabel.TabIndex = 2;
            this.FpsLabel.Text = "N/A";
            this.FpsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FpsTimer
            // 
            this.FpsTimer.Tick += new System.EventHandler(this.FpsTimer_Tick);
            // 
            // processedImageCodeDemonstrationControl
            // 
            this.processedImageCodeDemonstrationControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.processedImageCodeDemonstrationControl.Location = new System.Drawing.Point(78, 0);
            this.processedImageCodeDemonstrationControl.Margin = new System.Windows.Forms.Padding(0);
            this.processedImageCodeDemonstrationControl.Name = "processedImageCodeDemonstrationControl";
            this.processedImageCodeDemonstrationControl.Size = new System.Drawing.Size(640, 20);
            this.processedImageCodeDemonstrationControl.TabIndex = 0;
            // 
            // FcbControl
            // 
            this.Controls.Add(this.FpsLabel);
            this.Controls.Add(this.idLabel);
            this.Controls.Add(this.processedImageCodeDemonstrationControl);
            this.Name = "FcbControl";
            this.Size = new System.Drawing.Size(764, 20);
            this.ResumeLayout(false);

        }

        #endregion

        private Gardenor.Otd.ProcessedImageCodeHelper.ProcessedImageCodeDemonstrationControl processedImageCodeDemonstrationControl;
        private System.Windows.Forms.Label idLabel;
        private System.Windows.Forms.Label FpsLabel;
        private System.Windows.Forms.Timer FpsTimer;
    }
}
