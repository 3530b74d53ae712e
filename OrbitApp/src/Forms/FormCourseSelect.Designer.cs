namespace OrbitApp.Forms
{
    partial class FormCourseSelect
    {
        VerticalFlowPanel verticalFlowPanel;

        System.ComponentModel.IContainer components = null;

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
            this.verticalFlowPanel = new VerticalFlowPanel();
            this.SuspendLayout();
            // 
            // verticalFlowPanel
            // 
            this.verticalFlowPanel.AutoScroll = true;
            this.verticalFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.verticalFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.verticalFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.verticalFlowPanel.Name = "verticalFlowPanel";
            this.verticalFlowPanel.Size = new System.Drawing.Size(370, 279);
            this.verticalFlowPanel.TabIndex = 0;
            // 
            // FormCourseSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 279);
            this.Controls.Add(this.verticalFlowPanel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCourseSelect";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "انتخاب آموزش";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
