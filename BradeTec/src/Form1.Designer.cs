using System.Drawing;
using System.Windows.Forms;

namespace BradeTec;

public partial class Form1 {
  /// <summary> Componenty potřebné k dizajnu. </summary>
  private System.ComponentModel.IContainer? components = null;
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
    PripojeniGroupBox = new GroupBox();
    label5 = new Label();
    label4 = new Label();
    label3 = new Label();
    label2 = new Label();
    Port = new TextBox();
    Database = new TextBox();
    Password = new TextBox();
    Username = new TextBox();
    Host = new TextBox();
    label1 = new Label();
    PripojitButton = new Button();
    TabulkyGroupBox = new GroupBox();
    TabulkyPanel = new Panel();
    button1 = new Button();
    SloupceGroupBox = new GroupBox();
    SloupcePanel = new Panel();
    sablonyGroupBox = new GroupBox();
    sablona5Radio = new RadioButton();
    sablona4Radio = new RadioButton();
    sablona3Radio = new RadioButton();
    sablona2Radio = new RadioButton();
    sablona1Radio = new RadioButton();
    sablona5Button = new Button();
    sablona4Button = new Button();
    sablona3Button = new Button();
    sablona2Button = new Button();
    sablona1Button = new Button();
    groupBox1 = new GroupBox();
    elasPortTextBox = new TextBox();
    label8 = new Label();
    elasHostTextBox = new TextBox();
    elasIndexTextBox = new TextBox();
    label7 = new Label();
    label6 = new Label();
    button2 = new Button();
    PripojeniGroupBox.SuspendLayout();
    TabulkyGroupBox.SuspendLayout();
    SloupceGroupBox.SuspendLayout();
    sablonyGroupBox.SuspendLayout();
    groupBox1.SuspendLayout();
    SuspendLayout();
    // 
    // PripojeniGroupBox
    // 
    PripojeniGroupBox.BackColor = Color.Gray;
    PripojeniGroupBox.Controls.Add(label5);
    PripojeniGroupBox.Controls.Add(label4);
    PripojeniGroupBox.Controls.Add(label3);
    PripojeniGroupBox.Controls.Add(label2);
    PripojeniGroupBox.Controls.Add(Port);
    PripojeniGroupBox.Controls.Add(Database);
    PripojeniGroupBox.Controls.Add(Password);
    PripojeniGroupBox.Controls.Add(Username);
    PripojeniGroupBox.Controls.Add(Host);
    PripojeniGroupBox.Controls.Add(label1);
    PripojeniGroupBox.Controls.Add(PripojitButton);
    PripojeniGroupBox.Location = new Point(12, 41);
    PripojeniGroupBox.Name = "PripojeniGroupBox";
    PripojeniGroupBox.Size = new Size(299, 197);
    PripojeniGroupBox.TabIndex = 0;
    PripojeniGroupBox.TabStop = false;
    PripojeniGroupBox.Text = "Připojení na databázi";
    // 
    // label5
    // 
    label5.AutoSize = true;
    label5.Location = new Point(16, 161);
    label5.Name = "label5";
    label5.Size = new Size(38, 20);
    label5.TabIndex = 10;
    label5.Text = "Port:";
    // 
    // label4
    // 
    label4.AutoSize = true;
    label4.Location = new Point(16, 128);
    label4.Name = "label4";
    label4.Size = new Size(76, 20);
    label4.TabIndex = 9;
    label4.Text = "Databáze:";
    // 
    // label3
    // 
    label3.AutoSize = true;
    label3.Location = new Point(16, 95);
    label3.Name = "label3";
    label3.Size = new Size(50, 20);
    label3.TabIndex = 8;
    label3.Text = "Heslo:";
    // 
    // label2
    // 
    label2.AutoSize = true;
    label2.Location = new Point(16, 62);
    label2.Name = "label2";
    label2.Size = new Size(75, 20);
    label2.TabIndex = 7;
    label2.Text = "Přezdívka:";
    // 
    // Port
    // 
    Port.Location = new Point(118, 158);
    Port.Name = "Port";
    Port.Size = new Size(66, 27);
    Port.TabIndex = 6;
    // 
    // Database
    // 
    Database.Location = new Point(118, 125);
    Database.Name = "Database";
    Database.Size = new Size(175, 27);
    Database.TabIndex = 5;
    // 
    // Password
    // 
    Password.Location = new Point(118, 92);
    Password.Name = "Password";
    Password.Size = new Size(175, 27);
    Password.TabIndex = 4;
    Password.UseSystemPasswordChar = true;
    // 
    // Username
    // 
    Username.Location = new Point(118, 59);
    Username.Name = "Username";
    Username.Size = new Size(175, 27);
    Username.TabIndex = 3;
    // 
    // Host
    // 
    Host.Location = new Point(118, 26);
    Host.Name = "Host";
    Host.Size = new Size(175, 27);
    Host.TabIndex = 2;
    // 
    // label1
    // 
    label1.AutoSize = true;
    label1.Location = new Point(16, 29);
    label1.Name = "label1";
    label1.Size = new Size(43, 20);
    label1.TabIndex = 1;
    label1.Text = "Host:";
    // 
    // PripojitButton
    // 
    PripojitButton.Location = new Point(199, 158);
    PripojitButton.Name = "PripojitButton";
    PripojitButton.Size = new Size(94, 29);
    PripojitButton.TabIndex = 0;
    PripojitButton.Text = "Pripojit";
    PripojitButton.UseVisualStyleBackColor = true;
    PripojitButton.Click += PripojitButton_Click;
    PripojitButton.Enabled = false;
    // 
    // TabulkyGroupBox
    // 
    TabulkyGroupBox.AutoSize = true;
    TabulkyGroupBox.Controls.Add(TabulkyPanel);
    TabulkyGroupBox.Location = new Point(333, 12);
    TabulkyGroupBox.Name = "TabulkyGroupBox";
    TabulkyGroupBox.Size = new Size(226, 381);
    TabulkyGroupBox.TabIndex = 1;
    TabulkyGroupBox.TabStop = false;
    TabulkyGroupBox.Text = "Tabulky";
    TabulkyGroupBox.Visible = false;
    // 
    // TabulkyPanel
    // 
    TabulkyPanel.AutoScroll = true;
    TabulkyPanel.Location = new Point(9, 26);
    TabulkyPanel.Name = "TabulkyPanel";
    TabulkyPanel.Size = new Size(211, 327);
    TabulkyPanel.TabIndex = 4;
    // 
    // button1
    // 
    button1.Location = new Point(217, 6);
    button1.Name = "button1";
    button1.Size = new Size(94, 29);
    button1.TabIndex = 2;
    button1.Text = "Load";
    button1.UseVisualStyleBackColor = true;
    button1.Click += button1_Click;
    // 
    // SloupceGroupBox
    // 
    SloupceGroupBox.AutoSize = true;
    SloupceGroupBox.Controls.Add(SloupcePanel);
    SloupceGroupBox.Location = new Point(603, 12);
    SloupceGroupBox.Name = "SloupceGroupBox";
    SloupceGroupBox.Size = new Size(353, 381);
    SloupceGroupBox.TabIndex = 3;
    SloupceGroupBox.TabStop = false;
    SloupceGroupBox.Text = "Migrace";
    SloupceGroupBox.Visible = false;
    // 
    // SloupcePanel
    // 
    SloupcePanel.AutoScroll = true;
    SloupcePanel.Location = new Point(6, 29);
    SloupcePanel.Name = "SloupcePanel";
    SloupcePanel.Size = new Size(341, 324);
    SloupcePanel.TabIndex = 0;
    // 
    // sablonyGroupBox
    // 
    sablonyGroupBox.Controls.Add(sablona5Radio);
    sablonyGroupBox.Controls.Add(sablona4Radio);
    sablonyGroupBox.Controls.Add(sablona3Radio);
    sablonyGroupBox.Controls.Add(sablona2Radio);
    sablonyGroupBox.Controls.Add(sablona1Radio);
    sablonyGroupBox.Controls.Add(sablona5Button);
    sablonyGroupBox.Controls.Add(sablona4Button);
    sablonyGroupBox.Controls.Add(sablona3Button);
    sablonyGroupBox.Controls.Add(sablona2Button);
    sablonyGroupBox.Controls.Add(sablona1Button);
    sablonyGroupBox.Location = new Point(28, 399);
    sablonyGroupBox.Name = "sablonyGroupBox";
    sablonyGroupBox.Size = new Size(922, 147);
    sablonyGroupBox.TabIndex = 4;
    sablonyGroupBox.TabStop = false;
    sablonyGroupBox.Text = "Šablony";
    sablonyGroupBox.Visible = false;
    // 
    // sablona5Radio
    // 
    sablona5Radio.AutoSize = true;
    sablona5Radio.Location = new Point(740, 48);
    sablona5Radio.Name = "sablona5Radio";
    sablona5Radio.Size = new Size(96, 24);
    sablona5Radio.TabIndex = 9;
    sablona5Radio.TabStop = true;
    sablona5Radio.Text = "Šablona 5";
    sablona5Radio.UseVisualStyleBackColor = true;
    // 
    // sablona4Radio
    // 
    sablona4Radio.AutoSize = true;
    sablona4Radio.Location = new Point(573, 48);
    sablona4Radio.Name = "sablona4Radio";
    sablona4Radio.Size = new Size(96, 24);
    sablona4Radio.TabIndex = 8;
    sablona4Radio.TabStop = true;
    sablona4Radio.Text = "Šablona 4";
    sablona4Radio.UseVisualStyleBackColor = true;
    // 
    // sablona3Radio
    // 
    sablona3Radio.AutoSize = true;
    sablona3Radio.Location = new Point(385, 48);
    sablona3Radio.Name = "sablona3Radio";
    sablona3Radio.Size = new Size(96, 24);
    sablona3Radio.TabIndex = 7;
    sablona3Radio.TabStop = true;
    sablona3Radio.Text = "Šablona 3";
    sablona3Radio.UseVisualStyleBackColor = true;
    // 
    // sablona2Radio
    // 
    sablona2Radio.AutoSize = true;
    sablona2Radio.Location = new Point(199, 48);
    sablona2Radio.Name = "sablona2Radio";
    sablona2Radio.Size = new Size(96, 24);
    sablona2Radio.TabIndex = 6;
    sablona2Radio.TabStop = true;
    sablona2Radio.Text = "Šablona 2";
    sablona2Radio.UseVisualStyleBackColor = true;
    // 
    // sablona1Radio
    // 
    sablona1Radio.AutoSize = true;
    sablona1Radio.Location = new Point(28, 48);
    sablona1Radio.Name = "sablona1Radio";
    sablona1Radio.Size = new Size(92, 24);
    sablona1Radio.TabIndex = 5;
    sablona1Radio.TabStop = true;
    sablona1Radio.Text = "Šablona1";
    sablona1Radio.UseVisualStyleBackColor = true;
    // 
    // sablona5Button
    // 
    sablona5Button.Location = new Point(763, 78);
    sablona5Button.Name = "sablona5Button";
    sablona5Button.Size = new Size(94, 29);
    sablona5Button.TabIndex = 4;
    sablona5Button.Text = "Šablona 5";
    sablona5Button.UseVisualStyleBackColor = true;
    sablona5Button.Click += sablona5Button_Click;
    // 
    // sablona4Button
    // 
    sablona4Button.Location = new Point(596, 78);
    sablona4Button.Name = "sablona4Button";
    sablona4Button.Size = new Size(94, 29);
    sablona4Button.TabIndex = 3;
    sablona4Button.Text = "Šablona 4";
    sablona4Button.UseVisualStyleBackColor = true;
    sablona4Button.Click += sablona4Button_Click;
    // 
    // sablona3Button
    // 
    sablona3Button.Location = new Point(408, 78);
    sablona3Button.Name = "sablona3Button";
    sablona3Button.Size = new Size(94, 29);
    sablona3Button.TabIndex = 2;
    sablona3Button.Text = "Šablona 3";
    sablona3Button.UseVisualStyleBackColor = true;
    sablona3Button.Click += sablona3Button_Click;
    // 
    // sablona2Button
    // 
    sablona2Button.Location = new Point(222, 78);
    sablona2Button.Name = "sablona2Button";
    sablona2Button.Size = new Size(94, 29);
    sablona2Button.TabIndex = 1;
    sablona2Button.Text = "Šablona 2";
    sablona2Button.UseVisualStyleBackColor = true;
    sablona2Button.Click += sablona2Button_Click;
    // 
    // sablona1Button
    // 
    sablona1Button.Location = new Point(51, 78);
    sablona1Button.Name = "sablona1Button";
    sablona1Button.Size = new Size(94, 29);
    sablona1Button.TabIndex = 0;
    sablona1Button.Text = "Šablona 1";
    sablona1Button.UseVisualStyleBackColor = true;
    sablona1Button.Click += sablona1Button_Click;
    // 
    // groupBox1
    // 
    groupBox1.Controls.Add(elasPortTextBox);
    groupBox1.Controls.Add(label8);
    groupBox1.Controls.Add(elasHostTextBox);
    groupBox1.Controls.Add(elasIndexTextBox);
    groupBox1.Controls.Add(label7);
    groupBox1.Controls.Add(label6);
    groupBox1.Location = new Point(12, 251);
    groupBox1.Name = "groupBox1";
    groupBox1.Size = new Size(293, 142);
    groupBox1.TabIndex = 5;
    groupBox1.TabStop = false;
    groupBox1.Text = "Elastic search";
    // 
    // elasPortTextBox
    // 
    elasPortTextBox.Location = new Point(118, 99);
    elasPortTextBox.Name = "elasPortTextBox";
    elasPortTextBox.Size = new Size(66, 27);
    elasPortTextBox.TabIndex = 5;
    // 
    // label8
    // 
    label8.AutoSize = true;
    label8.Location = new Point(28, 102);
    label8.Name = "label8";
    label8.Size = new Size(38, 20);
    label8.TabIndex = 4;
    label8.Text = "Port:";
    // 
    // elasHostTextBox
    // 
    elasHostTextBox.Location = new Point(118, 66);
    elasHostTextBox.Name = "elasHostTextBox";
    elasHostTextBox.Size = new Size(169, 27);
    elasHostTextBox.TabIndex = 3;
    // 
    // elasIndexTextBox
    // 
    elasIndexTextBox.Location = new Point(118, 33);
    elasIndexTextBox.Name = "elasIndexTextBox";
    elasIndexTextBox.Size = new Size(169, 27);
    elasIndexTextBox.TabIndex = 2;
    // 
    // label7
    // 
    label7.AutoSize = true;
    label7.Location = new Point(27, 69);
    label7.Name = "label7";
    label7.Size = new Size(48, 20);
    label7.TabIndex = 1;
    label7.Text = "Adresa: ";
    // 
    // label6
    // 
    label6.AutoSize = true;
    label6.Location = new Point(27, 36);
    label6.Name = "label6";
    label6.Size = new Size(62, 20);
    label6.TabIndex = 0;
    label6.Text = "Index:";
    // 
    // button2
    // 
    button2.Location = new Point(12, 6);
    button2.Name = "button2";
    button2.Size = new Size(161, 29);
    button2.TabIndex = 6;
    button2.Text = "Zadání cesty";
    button2.UseVisualStyleBackColor = true;
    button2.Click += button2_Click;
    // 
    // Form1
    // 
    AutoScaleDimensions = new SizeF(96F, 96F);
    AutoScaleMode = AutoScaleMode.Dpi;
    ClientSize = new Size(974, 558);
    Controls.Add(button2);
    Controls.Add(groupBox1);
    Controls.Add(sablonyGroupBox);
    Controls.Add(SloupceGroupBox);
    Controls.Add(button1);
    Controls.Add(TabulkyGroupBox);
    Controls.Add(PripojeniGroupBox);
    FormBorderStyle = FormBorderStyle.FixedSingle;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "Form1";
    Text = "Aplikace - migrace dat";
    PripojeniGroupBox.ResumeLayout(false);
    PripojeniGroupBox.PerformLayout();
    TabulkyGroupBox.ResumeLayout(false);
    SloupceGroupBox.ResumeLayout(false);
    sablonyGroupBox.ResumeLayout(false);
    sablonyGroupBox.PerformLayout();
    groupBox1.ResumeLayout(false);
    groupBox1.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }

  #endregion

  private GroupBox PripojeniGroupBox;
  private Label label5;
  private Label label4;
  private Label label3;
  private Label label2;
  private TextBox Port;
  private TextBox Database;
  private TextBox Password;
  private TextBox Username;
  private TextBox Host;
  private Label label1;
  private Button PripojitButton;
  private GroupBox TabulkyGroupBox;
  private Button button1;
  private GroupBox SloupceGroupBox;
  private Panel TabulkyPanel;
  private Panel SloupcePanel;
  private GroupBox sablonyGroupBox;
  private RadioButton sablona5Radio;
  private RadioButton sablona4Radio;
  private RadioButton sablona3Radio;
  private RadioButton sablona2Radio;
  private RadioButton sablona1Radio;
  private Button sablona5Button;
  private Button sablona4Button;
  private Button sablona3Button;
  private Button sablona2Button;
  private Button sablona1Button;
  private GroupBox groupBox1;
  private TextBox elasHostTextBox;
  private TextBox elasIndexTextBox;
  private Label label7;
  private Label label6;
  private TextBox elasPortTextBox;
  private Label label8;
  private Button button2;
}
