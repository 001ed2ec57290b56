/*
 * A window that lists a folder's immediate subfolders and files and copies either list, or one
 * subfolder's path, to the clipboard. A path typed into TextBox1, or picked with Button5's folder
 * dialog, is listed only when Button1 is clicked: subfolder names go into ListView1, each carrying
 * its full path in Tag, and file names go into TextBox3. Selecting a subfolder replaces TextBox3
 * with that subfolder's files and stores its path in Button4.Tag for Button4 to copy. The public
 * flag eventB is the only state shared between handlers, and it keeps the selection handler idle
 * while the list is rebuilt.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;

namespace 显示文件夹文件
{
	/// <summary>
	/// Event handlers are not attached in InitializeComponent itself; assigning a button or
	/// ListView1 there runs that property's setter, which hooks the control to its handler.
	/// </summary>
	[DesignerGenerated]
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		[DebuggerNonUserCode]
		public Form1()
		{
			this.InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (disposing && this.components != null)
					this.components.Dispose();
			}
			finally
			{
				// Runs in finally so the base form releases its resources even when disposing
				// components throws.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// SuspendLayout and ResumeLayout bracket the setup so layout runs once, after every
		/// control is placed. TableLayoutPanel1 has two 50% columns holding Panel1 (folders) and
		/// Panel2 (files), each docked to fill, so extra form width is split evenly. Button2 and
		/// Button3 share coordinates but sit in different panels.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			Label1 = new Label();
			TextBox1 = new TextBox();
			Button1 = new Button();
			TextBox3 = new TextBox();
			Label2 = new Label();
			Label3 = new Label();
			Button2 = new Button();
			Button3 = new Button();
			ListView1 = new ListView();
			Button4 = new Button();
			ColumnHeader1 = new ColumnHeader();
			TableLayoutPanel1 = new TableLayoutPanel();
			Panel1 = new Panel();
			Panel2 = new Panel();
			Button5 = new Button();
			FolderBrowserDialog1 = new FolderBrowserDialog();
			TableLayoutPanel1.SuspendLayout();
			Panel1.SuspendLayout();
			Panel2.SuspendLayout();
			SuspendLayout();
			//
			//Label1
			//
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(12, 9);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(53, 12);
			Label1.TabIndex = 0;
			Label1.Text = "文件夹：";
			//
			//TextBox1
			//
			TextBox1.AllowDrop = true;
			TextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			TextBox1.BorderStyle = BorderStyle.FixedSingle;
			TextBox1.Location = new System.Drawing.Point(71, 5);
			TextBox1.Name = "TextBox1";
			TextBox1.Size = new System.Drawing.Size(491, 21);
			TextBox1.TabIndex = 1;
			//
			//Button1
			//
			Button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Button1.BackColor = System.Drawing.Color.FromArgb(0, 64, 64);
			Button1.ForeColor = System.Drawing.Color.White;
			Button1.Location = new System.Drawing.Point(631, 2);
			Button1.Name = "Button1";
			Button1.Size = new System.Drawing.Size(57, 26);
			Button1.TabIndex = 2;
			Button1.Text = "确定";
			Button1.UseVisualStyleBackColor = false;
			//
			//TextBox3
			//
			TextBox3.AllowDrop = true;
			TextBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			TextBox3.BorderStyle = BorderStyle.FixedSingle;
			TextBox3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			TextBox3.Location = new System.Drawing.Point(3, 30);
			TextBox3.Multiline = true;
			TextBox3.Name = "TextBox3";
			TextBox3.ScrollBars = ScrollBars.Vertical;
			TextBox3.Size = new System.Drawing.Size(316, 537);
			TextBox3.TabIndex = 6;
			//
			//Label2
			//
			Label2.AutoSize = true;
			Label2.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
			Label2.Location = new System.Drawing.Point(10, 10);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(77, 12);
			Label2.TabIndex = 7;
			Label2.Text = "文件夹列表：";
			//
			//Label3
			//
			Label3.AutoSize = true;
			Label3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			Label3.Location = new System.Drawing.Point(12, 10);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(65, 12);
			Label3.TabIndex = 8;
			Label3.Text = "文件列表：";
			//
			//Button2
			//
			Button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button2.Location = new System.Drawing.Point(244, 573);
			Button2.Name = "Button2";
			Button2.Size = new System.Drawing.Size(75, 23);
			Button2.TabIndex = 9;
			Button2.Text = "复制文本";
			Button2.UseVisualStyleBackColor = true;
			//
			//Button3
			//
			Button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button3.Location = new System.Drawing.Point(244, 573);
			Button3.Name = "Button3";
			Button3.Size = new System.Drawing.Size(75, 23);
			Button3.TabIndex = 10;
			Button3.Text = "复制文本";
			Button3.UseVisualStyleBackColor = true;
			//
			//ListView1
			//
			ListView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ListView1.Columns.AddRange(new ColumnHeader[] { ColumnHeader1 });
			ListView1.ForeColor = System.Drawing.Color.Green;
			ListView1.FullRowSelect = true;
			ListView1.GridLines = true;
			ListView1.LabelWrap = false;
			ListView1.Location = new System.Drawing.Point(3, 30);
			ListView1.MultiSelect = false;
			ListView1.Name = "ListView1";
			ListView1.Size = new System.Drawing.Size(325, 537);
			ListView1.TabIndex = 11;
			ListView1.UseCompatibleStateImageBehavior = false;
			ListView1.View = View.Details;
			//
			//Button4
			//
			Button4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button4.Location = new System.Drawing.Point(75, 573);
			Button4.Name = "Button4";
			Button4.Size = new System.Drawing.Size(134, 23);
			Button4.TabIndex = 12;
			Button4.Tag = "";
			Button4.Text = "复制选中文件夹路径";
			Button4.UseVisualStyleBackColor = true;
			//
			//ColumnHeader1
			//
			ColumnHeader1.Text = "文件夹名称";
			ColumnHeader1.Width = 300;
			//
			//TableLayoutPanel1
			//
			TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			TableLayoutPanel1.ColumnCount = 2;
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			TableLayoutPanel1.Controls.Add(Panel2, 1, 0);
			TableLayoutPanel1.Controls.Add(Panel1, 0, 0);
			TableLayoutPanel1.Location = new System.Drawing.Point(14, 33);
			TableLayoutPanel1.Name = "TableLayoutPanel1";
			TableLayoutPanel1.RowCount = 1;
			TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			TableLayoutPanel1.Size = new System.Drawing.Size(674, 615);
			TableLayoutPanel1.TabIndex = 14;
			//
			//Panel1
			//
			Panel1.Controls.Add(Button2);
			Panel1.Controls.Add(Button4);
			Panel1.Controls.Add(ListView1);
			Panel1.Controls.Add(Label2);
			Panel1.Dock = DockStyle.Fill;
			Panel1.Location = new System.Drawing.Point(3, 3);
			Panel1.Name = "Panel1";
			Panel1.Size = new System.Drawing.Size(331, 609);
			Panel1.TabIndex = 15;
			//
			//Panel2
			//
			Panel2.Controls.Add(Button3);
			Panel2.Controls.Add(TextBox3);
			Panel2.Controls.Add(Label3);
			Panel2.Dock = DockStyle.Fill;
			Panel2.Location = new System.Drawing.Point(340, 3);
			Panel2.Name = "Panel2";
			Panel2.Size = new System.Drawing.Size(331, 609);
			Panel2.TabIndex = 16;
			//
			//Button5
			//
			Button5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Button5.BackColor = System.Drawing.Color.FromArgb(64, 0, 64);
			Button5.ForeColor = System.Drawing.Color.White;
			Button5.Location = new System.Drawing.Point(568, 2);
			Button5.Name = "Button5";
			Button5.Size = new System.Drawing.Size(57, 26);
			Button5.TabIndex = 15;
			Button5.Text = "浏览";
			Button5.UseVisualStyleBackColor = false;
			//
			//Form1
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(700, 660);
			Controls.Add(Button5);
			Controls.Add(TableLayoutPanel1);
			Controls.Add(Button1);
			Controls.Add(TextBox1);
			Controls.Add(Label1);
			Name = "Form1";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "显示文件夹文件列表";
			TableLayoutPanel1.ResumeLayout(false);
			Panel1.ResumeLayout(false);
			Panel1.PerformLayout();
			Panel2.ResumeLayout(false);
			Panel2.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private Label _Label1;

		internal virtual Label Label1
		{
			[DebuggerNonUserCode]
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _Label1 = value; }
		}

		private TextBox _TextBox1;

		internal virtual TextBox TextBox1
		{
			[DebuggerNonUserCode]
			get { return _TextBox1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _TextBox1 = value; }
		}

		private Button _Button1;

		internal virtual Button Button1
		{
			[DebuggerNonUserCode]
			get { return _Button1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				// A fresh delegate is built on each set, yet removal still finds the earlier one
				// because delegates with the same target and method compare equal. Assigning null
				// only detaches.
				EventHandler val = new EventHandler(this.Button1_Click);
				if (_Button1 != null)
				{
					_Button1.Click -= val;
				}

				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += val;
				}
			}
		}

		private TextBox _TextBox3;

		internal virtual TextBox TextBox3
		{
			[DebuggerNonUserCode]
			get { return _TextBox3; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _TextBox3 = value; }
		}

		private Label _Label2;

		internal virtual Label Label2
		{
			[DebuggerNonUserCode]
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _Label2 = value; }
		}

		private Label _Label3;

		internal virtual Label Label3
		{
			[DebuggerNonUserCode]
			get { return _Label3; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _Label3 = value; }
		}

		private Button _Button2;

		internal virtual Button Button2
		{
			[DebuggerNonUserCode]
			get { return _Button2; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler val = new EventHandler(this.Button2_Click);
				if (_Button2 != null)
				{
					_Button2.Click -= val;
				}

				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += val;
				}
			}
		}

		private Button _Button3;

		internal virtual Button Button3
		{
			[DebuggerNonUserCode]
			get { return _Button3; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler val = new EventHandler(this.Button3_Click);
				if (_Button3 != null)
				{
					_Button3.Click -= val;
				}

				_Button3 = value;
				if (_Button3 != null)
				{
					_Button3.Click += val;
				}
			}
		}

		private ListView _ListView1;

		internal virtual ListView ListView1
		{
			[DebuggerNonUserCode]
			get { return _ListView1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				// Same detach-then-attach pattern as the button setters, for the selection event.
				ListViewItemSelectionChangedEventHandler val = new ListViewItemSelectionChangedEventHandler(this.ListView1_ItemSelectionChanged);
				if (_ListView1 != null)
				{
					_ListView1.ItemSelectionChanged -= val;
				}

				_ListView1 = value;
				if (_ListView1 != null)
				{
					_ListView1.ItemSelectionChanged += val;
				}
			}
		}

		private Button _Button4;

		internal virtual Button Button4
		{
			[DebuggerNonUserCode]
			get { return _Button4; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler val = new EventHandler(this.Button4_Click);
				if (_Button4 != null)
				{
					_Button4.Click -= val;
				}

				_Button4 = value;
				if (_Button4 != null)
				{
					_Button4.Click += val;
				}
			}
		}

		private ColumnHeader _ColumnHeader1;

		internal virtual ColumnHeader ColumnHeader1
		{
			[DebuggerNonUserCode]
			get { return _ColumnHeader1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _ColumnHeader1 = value; }
		}

		private TableLayoutPanel _TableLayoutPanel1;

		internal virtual TableLayoutPanel TableLayoutPanel1
		{
			[DebuggerNonUserCode]
			get { return _TableLayoutPanel1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _TableLayoutPanel1 = value; }
		}

		private Panel _Panel2;

		internal virtual Panel Panel2
		{
			[DebuggerNonUserCode]
			get { return _Panel2; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _Panel2 = value; }
		}

		private Panel _Panel1;

		internal virtual Panel Panel1
		{
			[DebuggerNonUserCode]
			get { return _Panel1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _Panel1 = value; }
		}

		private Button _Button5;

		internal virtual Button Button5
		{
			[DebuggerNonUserCode]
			get { return _Button5; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler val = new EventHandler(this.Button5_Click);
				if (_Button5 != null)
				{
					_Button5.Click -= val;
				}

				_Button5 = value;
				if (_Button5 != null)
				{
					_Button5.Click += val;
				}
			}
		}

		private FolderBrowserDialog _FolderBrowserDialog1;

		internal virtual FolderBrowserDialog FolderBrowserDialog1
		{
			[DebuggerNonUserCode]
			get { return _FolderBrowserDialog1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set { _FolderBrowserDialog1 = value; }
		}

		/// <summary>
		/// Starts false, so selection events are ignored until Button1_Click has run once.
		/// </summary>
		public bool eventB;

		private void Button1_Click(object sender, EventArgs e)
		{
			// eventB stays false while the lists are rebuilt, so clearing and refilling ListView1
			// cannot fire ItemSelectionChanged into the handler; it goes back to true in finally, after
			// both lists are filled or the listing has failed.
			eventB = false;
			// Cleared first so Button4 copies nothing until a subfolder from the new listing is
			// selected.
			Button4.Tag = "";
			// When the typed path is not an existing folder, or one that cannot be read, nothing is
			// rebuilt and both lists keep their old contents.
			try
			{
				if (My.MyProject.Computer.FileSystem.DirectoryExists(TextBox1.Text))
				{
					DirectoryInfo di = Microsoft.VisualBasic.FileIO.FileSystem.GetDirectoryInfo(TextBox1.Text);
					// Subfolders are read before ListView1 is cleared, so a failure here leaves
					// the old list in place. Only UnauthorizedAccessException is caught; other
					// exceptions propagate after finally has run.
					DirectoryInfo[] dirs = di.GetDirectories();
					ListView1.Items.Clear();
					foreach (DirectoryInfo d in dirs)
					{
						var listViewItem = ListView1.Items.Add(d.Name);
						// Text shows only the name; Tag keeps the full path that the selection
						// handler and Button4 rely on.
						listViewItem.Tag = d.FullName;
						listViewItem.ToolTipText = d.FullName;
					}
					FileInfo[] files = di.GetFiles();
					TextBox3.Text = "";
					foreach (FileInfo p in files)
						TextBox3.AppendText(p.Name + "\r\n");
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
			finally
			{
				eventB = true;
			}
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			// Names are joined with CRLF and no trailing break: items "a", "b", "c" give
			// "a\r\nb\r\nc". With no items str stays "" and the clipboard is left untouched.
			string str = "";
			for (int i = 0; i < ListView1.Items.Count; i++)
			{
				if (str == "")
					str = ListView1.Items[i].Text;
				else
					str = str + "\r\n" + ListView1.Items[i].Text;
			}
			if (str != "")
				Clipboard.SetText(str);
		}

		private void ListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// e.IsSelected is not checked, so a deselect event also stores that item's path and
			// loads its files.
			if (eventB)
			{
				// Stored before the existence check, so Button4 can copy the path even when the
				// folder is gone.
				Button4.Tag = e.Item.Tag;
				// When the folder has vanished since it was listed, or cannot be read, the file list
				// keeps its previous contents.
				if (My.MyProject.Computer.FileSystem.DirectoryExists(Conversions.ToString(e.Item.Tag)))
				{
					try
					{
						DirectoryInfo di = Microsoft.VisualBasic.FileIO.FileSystem.GetDirectoryInfo(Conversions.ToString(e.Item.Tag));
						FileInfo[] files = di.GetFiles();
						TextBox3.Text = "";
						foreach (FileInfo p in files)
							TextBox3.AppendText(p.Name + "\r\n");
					}
					catch (UnauthorizedAccessException)
					{
					}
				}
			}
		}

		private void Button3_Click(object sender, EventArgs e)
		{
			// Copies the text as shown, including the CRLF after the last name; an empty box
			// leaves the clipboard alone.
			if (TextBox3.Text != "")
				Clipboard.SetText(TextBox3.Text);
		}

		private void Button4_Click(object sender, EventArgs e)
		{
			// A text comparison: Tag is "" until a folder is picked, both when the window opens and
			// after Button1_Click has reset it, and then nothing is copied.
			if (!Operators.ConditionalCompareObjectEqual(Button4.Tag, "", false))
				Clipboard.SetText(Conversions.ToString(Button4.Tag));
		}

		private void Button5_Click(object sender, EventArgs e)
		{
			// Only fills the path box; the folder is listed when Button1 is clicked.
			if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
				TextBox1.Text = FolderBrowserDialog1.SelectedPath;
		}
	}
}
