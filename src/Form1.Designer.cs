namespace DareMusicFixer
{
	partial class Form1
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.folderLabel = new System.Windows.Forms.Label();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.forceWriteCheckBox = new System.Windows.Forms.CheckBox();
			this.fixButton = new System.Windows.Forms.Button();
			this.coverPictureBox = new System.Windows.Forms.PictureBox();
			this.logTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// folderLabel
			// 
			this.folderLabel.AutoSize = true;
			this.folderLabel.Location = new System.Drawing.Point(12, 15);
			this.folderLabel.Name = "folderLabel";
			this.folderLabel.Size = new System.Drawing.Size(39, 13);
			this.folderLabel.Text = "Folder:";
			// 
			// folderTextBox
			// 
			this.folderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.folderTextBox.Location = new System.Drawing.Point(57, 12);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(474, 20);
			this.folderTextBox.TabIndex = 0;
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseButton.Location = new System.Drawing.Point(537, 10);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 1;
			this.browseButton.Text = "Browse...";
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// forceWriteCheckBox
			// 
			this.forceWriteCheckBox.AutoSize = true;
			this.forceWriteCheckBox.Location = new System.Drawing.Point(57, 42);
			this.forceWriteCheckBox.Name = "forceWriteCheckBox";
			this.forceWriteCheckBox.Size = new System.Drawing.Size(78, 17);
			this.forceWriteCheckBox.TabIndex = 2;
			this.forceWriteCheckBox.Text = "Force write";
			// 
			// fixButton
			// 
			this.fixButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fixButton.Location = new System.Drawing.Point(537, 39);
			this.fixButton.Name = "fixButton";
			this.fixButton.Size = new System.Drawing.Size(75, 23);
			this.fixButton.TabIndex = 3;
			this.fixButton.Text = "Fix";
			this.fixButton.Click += new System.EventHandler(this.fixButton_Click);
			// 
			// coverPictureBox
			// 
			this.coverPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.coverPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.coverPictureBox.Location = new System.Drawing.Point(412, 72);
			this.coverPictureBox.Name = "coverPictureBox";
			this.coverPictureBox.Size = new System.Drawing.Size(200, 200);
			this.coverPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.coverPictureBox.TabStop = false;
			// 
			// logTextBox
			// 
			this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.logTextBox.Location = new System.Drawing.Point(12, 72);
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ReadOnly = true;
			this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.logTextBox.Size = new System.Drawing.Size(394, 357);
			this.logTextBox.TabIndex = 4;
			this.logTextBox.WordWrap = false;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.Controls.Add(this.folderLabel);
			this.Controls.Add(this.folderTextBox);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.forceWriteCheckBox);
			this.Controls.Add(this.fixButton);
			this.Controls.Add(this.coverPictureBox);
			this.Controls.Add(this.logTextBox);
			this.Name = "Form1";
			this.Text = "Dare Music Fixer";
			((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label folderLabel;
		private System.Windows.Forms.TextBox folderTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.CheckBox forceWriteCheckBox;
		private System.Windows.Forms.Button fixButton;
		private System.Windows.Forms.PictureBox coverPictureBox;
		private System.Windows.Forms.TextBox logTextBox;
	}
}
