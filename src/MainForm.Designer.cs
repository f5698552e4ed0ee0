namespace Gardenor.Otd.Client.BinaryMonitor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.DeviceComboListControl = new Gardenor.Common.Controls.ComboListControl();
            this.StartButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.MainAutoSaveControl = new Gardenor.Common.Controls.AutoSaveControl();
            this.MainBindataGroupControl = new BindataGroupControl();
            this.MainStringProvider = new StringProvider(this.components);
            this.SuspendLayout();
            // 
            // DeviceComboListControl
            // 
            resources.ApplyResources(this.DeviceComboListControl, "DeviceComboListControl");
            this.DeviceComboListControl.Name = "DeviceComboListControl";
            this.DeviceComboListControl.RequestButtonClick += new System.EventHandler(this.DeviceComboListControl_RequestButtonClick);
            // 
            // StartButton
            // 
            resources.ApplyResources(this.StartButton, "StartButton");
            this.StartButton.Name = "StartButton";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.Name = "StopButton";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // MainAutoSaveControl
            // 
            resources.ApplyResources(this.MainAutoSaveControl, "MainAutoSaveControl");
            this.MainAutoSaveControl.Checked = true;
            this.MainAutoSaveControl.Name = "MainAutoSaveControl";
            // 
            // MainBindataGroupControl
            // 
            resources.ApplyResources(this.MainBindataGroupControl, "MainBindataGroupControl");
            this.MainBindataGroupControl.EmptyColor = System.Drawing.Color.Red;
            this.MainBindataGroupControl.Name = "MainBindataGroupControl";
            this.MainBindataGroupControl.NonTouchColor = System.Drawing.Color.White;
            this.MainBindataGroupControl.TouchedColor = System.Drawing.Color.Blue;
            // 
            // MainStringProvider
            // 
            resources.ApplyResources(this.MainStringProvider, "MainStringProvider");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.MainAutoSaveControl);
            this.Controls.Add(this.MainBindataGroupControl);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.DeviceComboListControl);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Controls.SetChildIndex(this.DeviceComboListControl, 0);
            this.Controls.SetChildIndex(this.StartButton, 0);
            this.Controls.SetChildIndex(this.StopButton, 0);
            this.Controls.SetChildIndex(this.MainBindataGroupControl, 0);
            this.Controls.SetChildIndex(this.MainAutoSaveControl, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Gardenor.Common.Controls.ComboListControl DeviceComboListControl;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button StopButton;
        private BindataGroupControl MainBindataGroupControl;
        private Gardenor.Common.Controls.AutoSaveControl MainAutoSaveControl;
        private StringProvider MainStringProvider;
    }
}
