namespace Dratara.TimeAndAttendance.Forms
{
    partial class ReadEventsFromSubsystem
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadEventsFromSubsystem));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.controllerPercentValueTxt = new System.Windows.Forms.Label();
            this.controllerProgressBar = new System.Windows.Forms.ProgressBar();
            this.controllerNameTxt = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.channelPercentValueTxt = new System.Windows.Forms.Label();
            this.channelProgressBar = new System.Windows.Forms.ProgressBar();
            this.channelNameTxt = new System.Windows.Forms.Label();
            this.channelTotalTimeTxt = new System.Windows.Forms.Label();
            this.channelTotalTimeLbl = new System.Windows.Forms.Label();
            this.infoGrpbx = new System.Windows.Forms.GroupBox();
            this.systemPercentValueTxt = new System.Windows.Forms.Label();
            this.systemTotalTimeTxt = new System.Windows.Forms.Label();
            this.systemProgressBar = new System.Windows.Forms.ProgressBar();
            this.systemTotalTimeLbl = new System.Windows.Forms.Label();
            this.curstlabel = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.infoGrpbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.curstlabel);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.controllerPercentValueTxt);
            this.groupBox2.Controls.Add(this.controllerProgressBar);
            this.groupBox2.Controls.Add(this.controllerNameTxt);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // controllerPercentValueTxt
            // 
            resources.ApplyResources(this.controllerPercentValueTxt, "controllerPercentValueTxt");
            this.controllerPercentValueTxt.Name = "controllerPercentValueTxt";
            // 
            // controllerProgressBar
            // 
            resources.ApplyResources(this.controllerProgressBar, "controllerProgressBar");
            this.controllerProgressBar.Name = "controllerProgressBar";
            // 
            // controllerNameTxt
            // 
            resources.ApplyResources(this.controllerNameTxt, "controllerNameTxt");
            this.controllerNameTxt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controllerNameTxt.Name = "controllerNameTxt";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.channelPercentValueTxt);
            this.groupBox1.Controls.Add(this.channelProgressBar);
            this.groupBox1.Controls.Add(this.channelNameTxt);
            this.groupBox1.Controls.Add(this.channelTotalTimeTxt);
            this.groupBox1.Controls.Add(this.channelTotalTimeLbl);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // channelPercentValueTxt
            // 
            resources.ApplyResources(this.channelPercentValueTxt, "channelPercentValueTxt");
            this.channelPercentValueTxt.Name = "channelPercentValueTxt";
            // 
            // channelProgressBar
            // 
            resources.ApplyResources(this.channelProgressBar, "channelProgressBar");
            this.channelProgressBar.Name = "channelProgressBar";
            // 
            // channelNameTxt
            // 
            resources.ApplyResources(this.channelNameTxt, "channelNameTxt");
            this.channelNameTxt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.channelNameTxt.Name = "channelNameTxt";
            // 
            // channelTotalTimeTxt
            // 
            resources.ApplyResources(this.channelTotalTimeTxt, "channelTotalTimeTxt");
            this.channelTotalTimeTxt.ForeColor = System.Drawing.Color.Black;
            this.channelTotalTimeTxt.Name = "channelTotalTimeTxt";
            // 
            // channelTotalTimeLbl
            // 
            resources.ApplyResources(this.channelTotalTimeLbl, "channelTotalTimeLbl");
            this.channelTotalTimeLbl.Name = "channelTotalTimeLbl";
            // 
            // infoGrpbx
            // 
            this.infoGrpbx.Controls.Add(this.systemPercentValueTxt);
            this.infoGrpbx.Controls.Add(this.systemTotalTimeTxt);
            this.infoGrpbx.Controls.Add(this.systemProgressBar);
            this.infoGrpbx.Controls.Add(this.systemTotalTimeLbl);
            resources.ApplyResources(this.infoGrpbx, "infoGrpbx");
            this.infoGrpbx.Name = "infoGrpbx";
            this.infoGrpbx.TabStop = false;
            // 
            // systemPercentValueTxt
            // 
            resources.ApplyResources(this.systemPercentValueTxt, "systemPercentValueTxt");
            this.systemPercentValueTxt.Name = "systemPercentValueTxt";
            // 
            // systemTotalTimeTxt
            // 
            resources.ApplyResources(this.systemTotalTimeTxt, "systemTotalTimeTxt");
            this.systemTotalTimeTxt.ForeColor = System.Drawing.Color.Black;
            this.systemTotalTimeTxt.Name = "systemTotalTimeTxt";
            // 
            // systemProgressBar
            // 
            resources.ApplyResources(this.systemProgressBar, "systemProgressBar");
            this.systemProgressBar.Name = "systemProgressBar";
            // 
            // systemTotalTimeLbl
            // 
            resources.ApplyResources(this.systemTotalTimeLbl, "systemTotalTimeLbl");
            this.systemTotalTimeLbl.Name = "systemTotalTimeLbl";
            // 
            // curstlabel
            // 
            resources.ApplyResources(this.curstlabel, "curstlabel");
            this.curstlabel.ForeColor = System.Drawing.Color.Black;
            this.curstlabel.Name = "curstlabel";
            // 
            // ReadEventsFromSubsystem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoGrpbx);
            this.Name = "ReadEventsFromSubsystem";
            this.Load += new System.EventHandler(this.ReadEventsFromSubsystem_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.infoGrpbx.ResumeLayout(false);
            this.infoGrpbx.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label controllerPercentValueTxt;
        private System.Windows.Forms.ProgressBar controllerProgressBar;
        private System.Windows.Forms.Label controllerNameTxt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label channelPercentValueTxt;
        private System.Windows.Forms.ProgressBar channelProgressBar;
        private System.Windows.Forms.Label channelNameTxt;
        private System.Windows.Forms.Label channelTotalTimeTxt;
        private System.Windows.Forms.Label channelTotalTimeLbl;
        private System.Windows.Forms.GroupBox infoGrpbx;
        private System.Windows.Forms.Label systemPercentValueTxt;
        private System.Windows.Forms.Label systemTotalTimeTxt;
        private System.Windows.Forms.ProgressBar systemProgressBar;
        private System.Windows.Forms.Label systemTotalTimeLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label curstlabel;
    }
}
