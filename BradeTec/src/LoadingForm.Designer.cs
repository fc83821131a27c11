using System.Drawing;
using System.Windows.Forms;

namespace BradeTec;

public partial class LoadingForm {
  /// <summary> Componenty potřebné k dizajnu. </summary>
  private System.ComponentModel.IContainer components = null;
  /// <summary>Zahodí všechny užívané zdroje. </summary>
  /// <param name="disposing"> True při užívání zdrojů při užívání spravované třídy, jinak false. </param>
  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Metoda nutná pro editování dizajnu za použití editoru - nemodifikujte.
  /// </summary>
  private void InitializeComponent() {
    components = new System.ComponentModel.Container();
    label1 = new Label();
    progressBar1 = new ProgressBar();
    timer1 = new Timer(components);
    SuspendLayout();
    // 
    // label1
    // 
    label1.AutoSize = true;
    label1.Location = new Point(12, 15);
    label1.Name = "label1";
    label1.TabIndex = 0;
    label1.Text = "Probíhá migrace dat...";
    // 
    // progressBar1
    // 
    progressBar1.Location = new Point(12, 45);
    progressBar1.Name = "progressBar1";
    progressBar1.Size = new Size(360, 29);
    progressBar1.TabIndex = 1;
    // 
    // timer1
    // 
    timer1.Interval = 100;
    timer1.Tick += timer1_Tick;
    // 
    // LoadingForm
    // 
    AutoScaleDimensions = new SizeF(96F, 96F);
    AutoScaleMode = AutoScaleMode.Dpi;
    ClientSize = new Size(384, 90);
    Controls.Add(progressBar1);
    Controls.Add(label1);
    FormBorderStyle = FormBorderStyle.FixedDialog;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "LoadingForm";
    StartPosition = FormStartPosition.CenterParent;
    Text = "Migrace";
    Shown += LoadingForm_Shown;
    ResumeLayout(false);
    PerformLayout();
  }

  #endregion

  private Label label1;
  private ProgressBar progressBar1;
  private Timer timer1;
}
