namespace Gardenor.Otd.Client.BinaryMonitor
{
    partial class PenControl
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
            this.FpsLabel = new System.Windows.Forms.Label();
            this.idLabel = new System.Windows.Forms.Label();
            this.FpsTimer = new System.Windows.Forms.Timer(this.components);
            this.labelPressure = new System.Windows.Forms.Label();
            this.colorImagePanel = new Gardenor.Common.Controls.ImagePaint();
            this.labelBatteryStrength = new System.Windows.Forms.Label();
            this.labelBatteryStrengthValue = new System.Windows.Forms.Label();
            this.ContainerPanel = new System.Windows.Forms.Panel();
            this.Key0Label = new System.Windows.Forms.Label();
            this.Key1Label = new System.Windows.Forms.Label();
            this.Key2Label = new System.Windows.Forms.Label();
            this.Key3Label = new System.Windows.Forms.Label();
            this.KeyEraserLabel = new System.Windows.Forms.Label();
            this.KeyWinLabel = new System.Windows.Forms.Label();
            this.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FpsLabel
            // 
            this.FpsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FpsLabel.BackColor = System.Drawing.Color.DarkGray;
            this.FpsLabel.Location = new System.Drawing.Point(718, 0);
            this.FpsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FpsLabel.Name = "FpsLabel";
            this.FpsLabel.Size = new System.Drawing.Size(46, 20);
            this.FpsLabel.TabIndex = 5;
            this.FpsLabel.Text = "N/A";
            this.FpsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // idLabel
            // 
            this.idLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.idLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.idLabel.Location = new System.Drawing.Point(0, 0);
            this.idLabel.Margin = new System.Windows.Forms.Padding(0);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(78, 20);
            this.idLabel.TabIndex = 4;
            this.idLabel.Text = "DeviceID";
            this.idLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FpsTimer
            // 
            this.FpsTimer.Tick += new System.EventHandler(this.FpsTimer_Tick);
            // 
            // labelPressure
            // 
            this.labelPressure.Location = new System.Drawing.Point(0, 0);
            this.labelPressure.Name = "labelPressure";
            this.labelPressure.Size = new System.Drawing.Size(97, 20);
            this.labelPressure.TabIndex = 6;
            this.labelPressure.Text = "pressure";
            this.labelPressure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colorImagePanel
            // 
            this.colorImagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorImagePanel.Location = new System.Drawing.Point(611, 0);
            this.colorImagePanel.Name = "colorImagePanel";
            this.colorImagePanel.Size = new System.Drawing.Size(29, 20);
            this.colorImagePanel.TabIndex = 7;
            // 
            // labelBatteryStrength
            // 
            this.labelBatteryStrength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBatteryStrength.Location = new System.Drawing.Point(427, 0);
            this.labelBatteryStrength.Name = "labelBatteryStrength";
            this.labelBatteryStrength.Size = new System.Drawing.Size(138, 20);
            this.labelBatteryStrength.TabIndex = 8;
            this.labelBatteryStrength.Text = "Battery strength:";
            this.labelBatteryStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBatteryStrengthValue
            // 
            this.labelBatteryStrengthValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBatteryStrengthValue.Location = new System.Drawing.Point(571, 0);
            this.labelBatteryStrengthValue.Name = "labelBatteryStrengthValue";
            this.labelBatteryStrengthValue.Size = new System.Drawing.Size(34, 20);
            this.labelBatteryStrengthValue.TabIndex = 9;
            this.labelBatteryStrengthValue.Text = "N/A";
            this.labelBatteryStrengthValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ContainerPanel.Controls.Add(this.Key0Label);
            this.ContainerPanel.Controls.Add(this.Key1Label);
            this.ContainerPanel.Controls.Add(this.Key2Label);
            this.ContainerPanel.Controls.Add(this.Key3Label);
            this.ContainerPanel.Controls.Add(this.KeyEraserLabel);
            this.ContainerPanel.Controls.Add(this.KeyWinLabel);
            this.ContainerPanel.Controls.Add(this.labelPressure);
            this.ContainerPanel.Controls.Add(this.colorImagePanel);
            this.ContainerPanel.Controls.Add(this.labelBatteryStrengthValue);
            this.ContainerPanel.Controls.Add(this.labelBatteryStrength);
            this.ContainerPanel.Location = new System.Drawing.Point(78, 0);
            this.ContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContainerPanel.Name = "ContainerPanel";
            this.ContainerPanel.Size = new System.Drawing.Size(640, 20);
            this.ContainerPanel.TabIndex = 10;
            // 
            // Key0Label
            // 
            this.Key0Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Key0Label.AutoSize = true;
            this.Key0Label.Location = new System.Drawing.Point(427, 4);
            this.Key0Label.Name = "Key0Label";
            this.Key0Label.Size = new System.Drawing.Size(11, 12);
            this.Key0Label.TabIndex = 15;
            this.Key0Label.Text = "0";
            // 
            // Key1Label
            // 
            this.Key1Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Key1Label.AutoSize = true;
            this.Key1Label.Location = new System.Drawing.Point(410, 4);
            this.Key1Label.Name = "Key1Label";
            this.Key1Label.Size = new System.Drawing.Size(11, 12);
            this.Key1Label.TabIndex = 14;
            this.Key1Label.Text = "1";
            // 
            // Key2Label
            // 
            this.Key2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Key2Label.AutoSize = true;
            this.Key2Label.Location = new System.Drawing.Point(393, 4);
            this.Key2Label.Name = "Key2Label";
            this.Key2Label.Size = new System.Drawing.Size(11, 12);
            this.Key2Label.TabIndex = 13;
            this.Key2Label.Text = "2";
            // 
            // Key3Label
            // 
            this.Key3Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Key3Label.AutoSize = true;
            this.Key3Label.Location = new System.Drawing.Point(376, 4);
            this.Key3Label.Name = "Key3Label";
            this.Key3Label.Size = new System.Drawing.Size(11, 12);
            this.Key3Label.TabIndex = 12;
            this.Key3Label.Text = "3";
            // 
            // KeyEraserLabel
            // 
            this.KeyEraserLabel.AutoSize = true;
            this.KeyEraserLabel.Location = new System.Drawing.Point(132, 4);
            this.KeyEraserLabel.Name = "KeyEraserLabel";
            this.KeyEraserLabel.Size = new System.Drawing.Size(41, 12);
            this.KeyEraserLabel.TabIndex = 11;
            this.KeyEraserLabel.Text = "Eraser";
            // 
            // KeyWinLabel
            // 
            this.KeyWinLabel.AutoSize = true;
            this.KeyWinLabel.Enabled = false;
            this.KeyWinLabel.Location = new System.Drawing.Point(103, 4);
            this.KeyWinLabel.Name = "KeyWinLabel";
            this.KeyWinLabel.Size = new System.Drawing.Size(23, 12);
            this.KeyWinLabel.TabIndex = 10;
            this.KeyWinLabel.Text = "Win";
            // 
            // PenControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ContainerPanel);
            this.Controls.Add(this.FpsLabel);
            this.Controls.Add(this.idLabel);
            this.Name = "PenControl";
            this.Size = new System.Drawing.Size(764, 20);
            this.ContainerPanel.ResumeLayout(false);
            this.ContainerPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label FpsLabel;
        private System.Windows.Forms.Label idLabel;
        private System.Windows.Forms.Timer FpsTimer;
        private System.Windows.Forms.Label labelPressure;
        private Gardenor.Common.Controls.ImagePaint colorImagePanel;
        private System.Windows.Forms.Label labelBatteryStrength;
        private System.Windows.Forms.Label labelBatteryStrengthValue;
        private System.Windows.Forms.Panel ContainerPanel;
        private System.Windows.Forms.Label KeyWinLabel;
        private System.Windows.Forms.Label Key0Label;
        private System.Windows.Forms.Label Key1Label;
        private System.Windows.Forms.Label Key2Label;
        private System.Windows.Forms.Label Key3Label;
        private System.Windows.Forms.Label KeyEraserLabel;
    }
}
