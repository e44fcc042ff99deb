namespace BranoRex.UserControl
{
    partial class MeasurementUserControl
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

        private void InitializeComponent()
        {
            this.gbMeasurement = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // gbMeasurement
            // 
            this.gbMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMeasurement.Location = new System.Drawing.Point(0, 0);
            this.gbMeasurement.Name = "gbMeasurement";
            this.gbMeasurement.Size = new System.Drawing.Size(192, 107);
            this.gbMeasurement.TabIndex = 0;
            this.gbMeasurement.TabStop = false;
            this.gbMeasurement.Text = "Measurement";
            // 
            // MeasurementUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMeasurement);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "MeasurementUserControl";
            this.Size = new System.Drawing.Size(192, 107);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMeasurement;
    }
}
