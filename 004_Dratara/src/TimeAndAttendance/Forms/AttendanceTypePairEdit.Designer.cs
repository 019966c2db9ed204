namespace Dratara.TimeAndAttendance.Forms
{
partial class AttendanceTypePairEdit
{
    /// <summary>
    /// Wymagana zmienna projektanta.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Wyczyść wszystkie używane zasoby.
    /// </summary>
    /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Kod generowany przez Projektanta składników

    /// <summary>
    /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
    /// jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttendanceTypePairEdit));
            this.ExitAttendanceTypeCbBox = new System.Windows.Forms.ComboBox();
            this.EntryAttendanceTypeCbBox = new System.Windows.Forms.ComboBox();
            this.leaveOnRequestLabel = new System.Windows.Forms.Label();
            this.vacationLeaveLabel = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ExitAttendanceTypeCbBox
            // 
            resources.ApplyResources(this.ExitAttendanceTypeCbBox, "ExitAttendanceTypeCbBox");
            this.ExitAttendanceTypeCbBox.BackColor = System.Drawing.SystemColors.Window;
            this.ExitAttendanceTypeCbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.ExitAttendanceTypeCbBox, resources.GetString("ExitAttendanceTypeCbBox.Error"));
            this.ExitAttendanceTypeCbBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.ExitAttendanceTypeCbBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ExitAttendanceTypeCbBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ExitAttendanceTypeCbBox, ((int)(resources.GetObject("ExitAttendanceTypeCbBox.IconPadding"))));
            this.ExitAttendanceTypeCbBox.Name = "ExitAttendanceTypeCbBox";
            this.ExitAttendanceTypeCbBox.SelectedIndexChanged += new System.EventHandler(this.ExitAttendanceTypeCbBox_SelectedIndexChanged);
            this.ExitAttendanceTypeCbBox.Validating += new System.ComponentModel.CancelEventHandler(this.ExitAttendanceTypeCbBox_Validating);
            this.ExitAttendanceTypeCbBox.Validated += new System.EventHandler(this.Control_Validated);
            // 
            // EntryAttendanceTypeCbBox
            // 
            resources.ApplyResources(this.EntryAttendanceTypeCbBox, "EntryAttendanceTypeCbBox");
            this.EntryAttendanceTypeCbBox.BackColor = System.Drawing.SystemColors.Window;
            this.EntryAttendanceTypeCbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.EntryAttendanceTypeCbBox, resources.GetString("EntryAttendanceTypeCbBox.Error"));
            this.EntryAttendanceTypeCbBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.EntryAttendanceTypeCbBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("EntryAttendanceTypeCbBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.EntryAttendanceTypeCbBox, ((int)(resources.GetObject("EntryAttendanceTypeCbBox.IconPadding"))));
            this.EntryAttendanceTypeCbBox.Name = "EntryAttendanceTypeCbBox";
            this.EntryAttendanceTypeCbBox.SelectedIndexChanged += new System.EventHandler(this.EntryAttendanceTypeCbBox_SelectedIndexChanged);
            this.EntryAttendanceTypeCbBox.Validating += new System.ComponentModel.CancelEventHandler(this.EntryAttendanceTypeCbBox_Validating);
            this.EntryAttendanceTypeCbBox.Validated += new System.EventHandler(this.Control_Validated);
            // 
            // leaveOnRequestLabel
            // 
            resources.ApplyResources(this.leaveOnRequestLabel, "leaveOnRequestLabel");
            this.errorProvider1.SetError(this.leaveOnRequestLabel, resources.GetString("leaveOnRequestLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.leaveOnRequestLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("leaveOnRequestLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.leaveOnRequestLabel, ((int)(resources.GetObject("leaveOnRequestLabel.IconPadding"))));
            this.leaveOnRequestLabel.Name = "leaveOnRequestLabel";
            this.leaveOnRequestLabel.UseMnemonic = false;
            // 
            // vacationLeaveLabel
            // 
            resources.ApplyResources(this.vacationLeaveLabel, "vacationLeaveLabel");
            this.errorProvider1.SetError(this.vacationLeaveLabel, resources.GetString("vacationLeaveLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.vacationLeaveLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vacationLeaveLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.vacationLeaveLabel, ((int)(resources.GetObject("vacationLeaveLabel.IconPadding"))));
            this.vacationLeaveLabel.Name = "vacationLeaveLabel";
            this.vacationLeaveLabel.UseMnemonic = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // AttendanceTypePairEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExitAttendanceTypeCbBox);
            this.Controls.Add(this.EntryAttendanceTypeCbBox);
            this.Controls.Add(this.leaveOnRequestLabel);
            this.Controls.Add(this.vacationLeaveLabel);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "AttendanceTypePairEdit";
            this.Load += new System.EventHandler(this.AttendanceTypePairEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

    }
    private System.Windows.Forms.ComboBox ExitAttendanceTypeCbBox;
    private System.Windows.Forms.ComboBox EntryAttendanceTypeCbBox;
    private System.Windows.Forms.Label leaveOnRequestLabel;
    private System.Windows.Forms.Label vacationLeaveLabel;
    private System.Windows.Forms.ErrorProvider errorProvider1;

    #endregion
}
}
