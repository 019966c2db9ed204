namespace Dratara.TimeAndAttendance.Forms
{
	partial class DocumentsContainer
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentsContainer));
			this.tabbedDocs1 = new Dratara.Windows.Forms.TabbedDocs();
			((System.ComponentModel.ISupportInitialize)(this.tabbedDocs1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabbedDocs1
			// 
			resources.ApplyResources(this.tabbedDocs1, "tabbedDocs1");
			this.tabbedDocs1.Name = "tabbedDocs1";
			// 
			// DocumentsContainer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabbedDocs1);
			this.Name = "DocumentsContainer";
			((System.ComponentModel.ISupportInitialize)(this.tabbedDocs1)).EndInit();
			this.ResumeLayout(false);
		}

		private Dratara.Windows.Forms.TabbedDocs tabbedDocs1;
	}
}
